using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Helpers;
using EvidenceCenter.Forms.MainForm.Controller;
using EvidenceCenter.Tests.Ui;
using Fennetor.IO.Driver.Physical;
using Wizard;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace EvidenceCenter.Tests.Start
{
    /// <summary>
    /// Runs Main's steps behind the licence gate in TaskHost.exe (beside ApplicationClient.exe),
    /// since start sets process-wide state, and drives the forms of its message loop. Holds the
    /// tests' one TaskHost launcher and licence double.
    /// </summary>
    internal static class WizardHost
    {
        /// <summary>The stand-in licence that tests set behind the gate.</summary>
        internal sealed class Features : IFeaturesManager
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
        /// Runs a public static method of type in TaskHost.exe with the app data root (portable) and
        /// the stand-in physical disk (disk.img) in folder; returns what it printed.
        /// </summary>
        public static string Host(string folder, Type type, string method, params string[] arguments)
        {
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskHost.exe"),
                string.Join(" ", new[] { "EvidenceCenter.Tests.dll", type.FullName, method }.Concat(arguments.DefaultIfEmpty(""))
                    // Mono splits the command line as a shell does: a backslash inside quotes escapes the next one.
                    .Select(a => "\"" + (Type.GetType("Mono.Runtime") != null ? a.Replace("\\", "\\\\") : a) + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = folder
            };
            start.EnvironmentVariables[PhysicalDiskSettings.DisksVariable] = Path.Combine(folder, "disk.img");
            start.EnvironmentVariables["EvidenceCenterPortablePath"] = folder;
            using (var host = Process.Start(start))
            {
                var text = host.StandardOutput.ReadToEndAsync();
                if (!host.WaitForExit(120000))
                {
                    host.Kill();
                    Assert.True(false, "TaskHost did not end: " + (text.Wait(5000) ? text.Result : ""));
                }
                Assert.True(host.ExitCode == 0, text.Result);
                return text.Result;
            }
        }

        /// <summary>
        /// Runs start on this thread while a timer of its message loop calls onTick with the open
        /// forms; returns every top-level form that was open at a tick.
        /// </summary>
        public static List<Form> RunWithForms(Action start, Action<Form[]> onTick)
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
        /// Main's steps behind the gate, then the wizard: until the progress page shows its final
        /// status, each tick goes to onPage with the wizard, its active page and the open forms.
        /// Returns that status.
        /// </summary>
        public static string RunToStatus(Action<AcquisitionWizard, InternalWizardPage, Form[]> onPage)
        {
            string result = null;
            RunWithForms(StartBehindTheGate().Run, open =>
            {
                var wizard = open.OfType<AcquisitionWizard>().Single();
                var page = wizard.ActivePage;
                if (page is AcquireProgressPage && UiTestEnvironment.Find<Control>(page, "lbTaskStatus").Visible)
                {
                    result = UiTestEnvironment.Find<Control>(page, "lbTaskStatus").Text;
                    wizard.Close();
                }
                else
                {
                    onPage(wizard, page, open);
                }
            });
            Program.DisposeLogEngine();
            return result;
        }

        /// <summary>
        /// Main's steps from LoadBranding to the controller.
        /// </summary>
        public static ApplicationController StartBehindTheGate()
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
    }
}
