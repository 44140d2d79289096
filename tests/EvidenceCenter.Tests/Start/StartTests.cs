using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.MainForm.Controller;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using EvidenceCenter.Tests.Ui;
using Fennetor.IO.Driver.Physical;
using Telerik.WinControls.UI;
using Wizard;
using Xunit;
using PhysicalDiskInfo = Fennetor.IO.PhysicalDiskInfo;

namespace EvidenceCenter.Tests.Start
{
    /// <summary>
    /// Main's start: the licence gate, and behind it (a test double of the licence in
    /// ApplicationEnvironment.FeaturesManager) the rest of Main's steps up to the acquisition
    /// wizard. Each runs in TaskHost.exe (beside ApplicationClient.exe), since start sets
    /// process-wide state.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ec-start-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Host(string method, string argument = "")
        {
            return WizardHost.Host(folder, typeof(StartTests), method, argument);
        }

        [Fact]
        public void WithoutASignedFeaturesFileMainShowsTheLicenceErrorAndEnds()
        {
            Assert.Equal(Terms.FeauturesConfig + "|" + false, Host(nameof(RunMain)).Trim());
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        public static string RunMain(string unused)
        {
            var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var forms = WizardHost.RunWithForms(() => main.Invoke(null, null), open => Array.ForEach(open, f => f.Close()));
            return string.Join(",", forms.Select(f => f.Text)) + "|" + Program.FeaturesManager.IsConfigurationValid;
        }

        [Fact]
        public void BehindTheGateTheControllerOpensTheWizardOnTheSourceChoice()
        {
            Assert.Equal("SelectAcquisitionTypePage btDisk btMobile btCloud " + folder, Host(nameof(RunToFirstPage)).Trim());
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(folder, "Logs"), "*TaskManager*"));
        }

        public static string RunToFirstPage(string unused)
        {
            string shown = null;
            WizardHost.RunWithForms(WizardHost.StartBehindTheGate().Run, open =>
            {
                var wizard = (AcquisitionWizard)open.Single();
                if (!wizard.Visible)
                    return;
                var page = wizard.ActivePage;
                shown = string.Join(" ", new[] { page.GetType().Name, "btDisk", "btMobile", "btCloud" }
                    .Where(b => b == page.GetType().Name || UiTestEnvironment.Find<Control>(page, b).Visible));
                shown += " " + Path.GetDirectoryName(Path.GetDirectoryName(Fennetor.IO.Configuration.Logger.LogFile));
                wizard.Close();
            });
            Program.DisposeLogEngine();
            return shown;
        }

        [Fact]
        public void WizardPlacementIsSavedOnCloseReloadedAndForgottenInSafeMode()
        {
            string first = Host(nameof(RunWizardPlacement), "move").Trim();
            Assert.Equal("117,83,910,690", Host(nameof(RunWizardPlacement)).Trim());
            Assert.Equal(first, Host(nameof(RunWizardPlacement), "-safemode").Trim());
        }

        /// <summary>
        /// Opens the wizard (after Main's safe mode step, which reads this process's arguments),
        /// returns its bounds as loaded, and with "move" moves it before it closes.
        /// </summary>
        public static string RunWizardPlacement(string action)
        {
            string bounds = null;
            var controller = WizardHost.StartBehindTheGate();
            typeof(Program).GetMethod("CheckAndRunSafeModeActions", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Program.GlobalLog });
            WizardHost.RunWithForms(controller.Run, open =>
            {
                var wizard = (AcquisitionWizard)open.Single();
                var b = wizard.Bounds;
                bounds = b.X + "," + b.Y + "," + b.Width + "," + b.Height;
                if (action == "move")
                    wizard.Bounds = new System.Drawing.Rectangle(117, 83, 910, 690);
                wizard.Close();
            });
            Program.DisposeLogEngine();
            return bounds;
        }

        [Fact]
        public void AnUnhandledErrorOnTheWizardShowsTheErrorDialogAndEnds()
        {
            Assert.Equal("AcquisitionWizard ShowErrorForm", Host(nameof(RunUnhandledError)).Trim());
        }

        /// <summary>
        /// Main's handlers set, a paint of the wizard throws: the fatal error dialog opens, and the
        /// application ends once it is closed.
        /// </summary>
        public static string RunUnhandledError(string unused)
        {
            var controller = WizardHost.StartBehindTheGate();
            typeof(Program).GetField("applicationController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, controller);
            typeof(Program).GetMethod("SetUnhandledExceptionHandlers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Program.GlobalLog });
            bool hooked = false, thrown = false;
            var forms = WizardHost.RunWithForms(controller.Run, open =>
            {
                var wizard = open.OfType<AcquisitionWizard>().SingleOrDefault();
                if (wizard != null && !hooked)
                {
                    hooked = true;
                    wizard.Paint += (s, e) => { if (!thrown) { thrown = true; throw new IOException("failed in the wizard"); } };
                    wizard.Invalidate();
                }
                open.OfType<ShowErrorForm>().ToList().ForEach(f => f.Close());
            });
            Program.DisposeLogEngine();
            return string.Join(" ", forms.Select(f => f.GetType().Name));
        }

        [Fact]
        public void AnErrorReportedBeforeTheWizardExistsIsLogged()
        {
            Assert.Equal("True", Host(nameof(RunErrorBeforeTheWizard)).Trim());
        }

        /// <summary>
        /// The controller exists but has no view yet (as between Main's new ApplicationController
        /// and Run): SafeShowError runs here and logs the recoverable error.
        /// </summary>
        public static string RunErrorBeforeTheWizard(string unused)
        {
            WizardHost.StartBehindTheGate();
            var controller = new ApplicationController(Program.GlobalLog);
            typeof(Program).GetField("applicationController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, controller);
            Program.SafeShowError(Program.GlobalLog, new RecoverableException("reported before the wizard", null));
            string logFile = ((TaskLogger)Program.GlobalLog).LogFile;
            Program.DisposeLogEngine();
            return File.ReadAllText(logFile).Contains("reported before the wizard").ToString();
        }

        [Fact]
        public void AnErrorOnABackgroundThreadIsLoggedAndTheProgramGoesOn()
        {
            Assert.Equal("True", Host(nameof(RunErrorOnABackgroundThread)).Trim());
        }

        /// <summary>
        /// A worker queued through TaskManager throws: its error is logged, and the process lives on.
        /// </summary>
        public static string RunErrorOnABackgroundThread(string unused)
        {
            WizardHost.StartBehindTheGate();
            var thread = new Thread[1];
            TaskManager.QueueUserWorkItem(o => { thread[0] = Thread.CurrentThread; throw new IOException("failed in the background"); }, "Background");
            while (thread[0] == null || thread[0].IsAlive)
                Thread.Sleep(100);
            Thread.Sleep(500);
            string logFile = ((TaskLogger)Program.GlobalLog).LogFile;
            Program.DisposeLogEngine();
            return File.ReadAllText(logFile).Contains("failed in the background").ToString();
        }

        [Fact]
        public void DiskChosenInTheWizardIsImagedToARawFile()
        {
            var source = new byte[3 * 1024 * 1024 + 512];
            new Random(3).NextBytes(source);
            File.WriteAllBytes(Path.Combine(folder, "disk.img"), source);
            int percents = 100;

            Assert.Equal(UiHelper.GetOperationName(TaskStatus.Success, ref percents), Host(nameof(RunDiskFlow), Path.Combine(folder, "out.001")).Trim());
            Assert.Equal(source, File.ReadAllBytes(Path.Combine(folder, "out.001")));
        }

        /// <summary>
        /// The wizard's own pages, clicked as a user would: Disk, the first physical drive, a raw
        /// image at output, Next; returns the progress page's final status.
        /// </summary>
        public static string RunDiskFlow(string output)
        {
            return WizardHost.RunToStatus((wizard, page, open) =>
            {
                if (page is SelectAcquisitionTypePage)
                {
                    UiTestEnvironment.Find<Button>(page, "btDisk").PerformClick();
                }
                else if (page is AcquireDiskOptionsPage && open.Length == 1)
                {
                    var disks = UiTestEnvironment.Find<RadListView>(page, "listView");
                    disks.SelectedItem = disks.Items.First(i => (i.Tag as PhysicalDiskInfo)?.DriveName == @"\\.\PHYSICALDRIVE0");
                    UiTestEnvironment.Find<Control>(page, "tbImagePath").Text = output;
                    wizard.GetWizardButton(WizardButtons.Next).PerformClick();
                }
            });
        }
    }
}
