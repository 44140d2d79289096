using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.MainForm.Controller;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;
using EvidenceCenter.Tests.Ui;
using PhysicalDiskInfo = Fennetor.IO.PhysicalDiskInfo;
using Fennetor.IO.Driver.Physical;
using Telerik.WinControls.UI;
using Wizard;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace EvidenceCenter.Tests.Start
{
    /// <summary>
    /// Main's start: the licence gate, and behind it (a test double of the licence in
    /// ApplicationEnvironment.FeaturesManager) the rest of Main's steps up to the acquisition wizard.
    /// </summary>
    [Collection("UI")]
    public class StartTests
    {
        private sealed class Features : IFeaturesManager
        {
            public bool IsConfigurationValid { get { return true; } }
            public bool IsReadOnly { get { return true; } }
            public bool IsPortable { get { return true; } }
            public bool IsTrial { get { return false; } }
            public bool IsTrialFeatureFile { get { return false; } }
            public string CustomerName { get { return "test"; } }
            public string RegistrationKey { get { return "test"; } }
            public string FeatureFilePath { get { return null; } }
            public bool HasFeature(string featureName) { return false; }
            public string GetFeatureStrValue(string featureName) { return null; }
            public DateTime GetFeatureDateTimeValue(string featureName) { return DateTime.MaxValue; }
        }

        /// <summary>
        /// Runs start on this thread while a timer of its message loop calls onTick with the open
        /// forms; returns every top-level form that was open at a tick.
        /// </summary>
        private static List<Form> RunWithForms(Action start, Action<Form[]> onTick)
        {
            var seen = new List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().ToArray();
                seen.AddRange(open.Except(seen));
                onTick(open);
            };
            timer.Start();
            try
            {
                start();
            }
            finally
            {
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Main's steps from LoadBranding to the controller, with the app data root in the portable
        /// folder (EvidenceCenterPortablePath).
        /// </summary>
        private static ApplicationController StartBehindTheGate()
        {
            ApplicationEnvironment.FeaturesManager = new Features();
            Program.LoadBranding();
            var appData = new AppData(Program.FeaturesManager, Program.BrandManager);
            CaseDataHelper.LogsRootDirectory = appData.AppLogsFolder;
            var logger = appData.CreateAppLogger("AppLog");
            Program.InitLogEngine(appData.AppDataRootFolder);
            AppDataHelper.SetAppDataRootFolder(appData.AppDataRootFolder, SqliteDatabaseInstance.DefaultDataModelRootFolder, false);
            return new ApplicationController(logger);
        }

        [Fact]
        public void WithoutASignedFeaturesFileMainShowsTheLicenceErrorAndEnds()
        {
            var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            var forms = RunWithForms(() => main.Invoke(null, null), open => Array.ForEach(open, f => f.Close()));

            Assert.Equal(new[] { Terms.FeauturesConfig }, forms.Select(f => f.Text));
            Assert.False(((FeaturesManager)ApplicationEnvironment.FeaturesManager).IsConfigurationValid);
        }

        [Fact]
        public void BehindTheGateTheControllerOpensTheWizardOnTheSourceChoice()
        {
            string root = Path.Combine(Path.GetTempPath(), "ec-start-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", root);
            try
            {
                var controller = StartBehindTheGate();
                InternalWizardPage page = null;
                string[] shown = null;
                var forms = RunWithForms(controller.Run, open =>
                {
                    var wizard = (AcquisitionWizard)open.Single();
                    page = wizard.ActivePage;
                    shown = new[] { "btDisk", "btMobile", "btCloud" }.Where(b => UiTestEnvironment.Find<Control>(page, b).Visible).ToArray();
                    wizard.Close();
                });
                Program.DisposeLogEngine();

                Assert.Single(forms);
                Assert.IsType<SelectAcquisitionTypePage>(page);
                Assert.Equal(3, shown.Length);
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(root, "Logs"), "*TaskManager*"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", null);
            }
        }

        [Fact]
        public void DiskChosenInTheWizardIsImagedToARawFile()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ec-start-" + Guid.NewGuid())).FullName;
            try
            {
                var source = new byte[3 * 1024 * 1024 + 512];
                new Random(3).NextBytes(source);
                File.WriteAllBytes(Path.Combine(folder, "disk.img"), source);
                var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskHost.exe"),
                    "EvidenceCenter.Tests.dll " + typeof(StartTests).FullName + " " + nameof(RunDiskFlow) + " \"" + Path.Combine(folder, "out.001") + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                };
                start.EnvironmentVariables[PhysicalDiskSettings.DisksVariable] = Path.Combine(folder, "disk.img");
                start.EnvironmentVariables["EvidenceCenterPortablePath"] = folder;
                using (var host = Process.Start(start))
                {
                    var text = host.StandardOutput.ReadToEndAsync();
                    Assert.True(host.WaitForExit(120000), "TaskHost did not end");
                    Assert.True(host.ExitCode == 0, text.Result);
                    int percents = 100;
                    Assert.StartsWith("AcquireProgressPage " + UiHelper.GetOperationName(TaskStatus.Success, ref percents), text.Result);
                }
                Assert.Equal(source, File.ReadAllBytes(Path.Combine(folder, "out.001")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Run by TaskHost.exe (beside ApplicationClient.exe): the wizard's own pages, clicked as a
        /// user would: Disk, the first physical drive, a raw image at output, Next; returns the
        /// progress page's final status.
        /// </summary>
        public static string RunDiskFlow(string output)
        {
            var controller = StartBehindTheGate();
            string result = null;
            RunWithForms(controller.Run, open =>
            {
                var wizard = open.OfType<AcquisitionWizard>().Single();
                var page = wizard.ActivePage;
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
                else if (page is AcquireProgressPage && UiTestEnvironment.Find<Control>(page, "lbTaskStatus").Visible)
                {
                    result = "AcquireProgressPage " + UiTestEnvironment.Find<Control>(page, "lbTaskStatus").Text;
                    wizard.Close();
                }
            });
            Program.DisposeLogEngine();
            return result;
        }
    }
}
