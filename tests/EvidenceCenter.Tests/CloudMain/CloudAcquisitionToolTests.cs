using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BradaLin.Gui;
using ElsaTia;
using EvidenceCenter.Acquisition;
using BradaLin.Utils;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms.Acquisition;
using Xunit;
using static EvidenceCenter.Tests.CloudMain.CloudDownloadTaskTests;

namespace EvidenceCenter.Tests.CloudMain
{
    /// <summary>
    /// The progress page's path for a cloud acquisition: AcquisitionTool starts CloudDownloadTask in the
    /// program's task pool (in TaskHost.exe) against the stand-in cloud server, run here in the Cloud
    /// tests' collection as in CloudDownloadTaskTests.
    /// </summary>
    [Collection("Test collection for EvidenceCenter.Tests.Cloud.CloudDownloaderTests")]
    public sealed class CloudAcquisitionToolTests : IDisposable
    {
        private readonly CloudServer.CloudServer server = new CloudServer.CloudServer(DataFolder);
        private readonly string target = Path.Combine(Path.GetTempPath(), "cloud-tool-" + Guid.NewGuid().ToString("N"));
        private readonly string previousServerUrl = CloudEndpoints.ServerUrl;

        public CloudAcquisitionToolTests()
        {
            CloudEndpoints.ServerUrl = server.Start();
        }

        public void Dispose()
        {
            CloudEndpoints.ServerUrl = previousServerUrl;
            server.Dispose();
            if (Directory.Exists(target))
                Directory.Delete(target, true);
        }

        /// <summary>
        /// Runs RunAcquisition for cloud in TaskHost.exe; returns what it printed.
        /// </summary>
        private string Host(string cloud)
        {
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskHost.exe"),
                string.Join(" ", new[] { "EvidenceCenter.Tests.dll", typeof(CloudAcquisitionToolTests).FullName, nameof(RunAcquisition), CloudEndpoints.ServerUrl, target, cloud }
                    .Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (var host = Process.Start(start))
            {
                var text = host.StandardOutput.ReadToEndAsync();
                Assert.True(host.WaitForExit(120000), "TaskHost did not end");
                Assert.True(host.ExitCode == 0, text.Result);
                return text.Result.Trim();
            }
        }

        [Fact]
        public void DriveWithRefreshTokenSavesTheServersFilesAndTheirCommentsAsNotes()
        {
            Assert.Equal("status " + EvidenceCenter.Base.TaskStatus.Succesful, Host(GoogleDrivePlugin.Name));

            var image = Manifest(target);
            var saved = image.Files.ToDictionary(f => Path.GetFileName(f.FilePath));
            Assert.Equal(new[] { "Budget.xlsx", "notes.txt", "report.csv" }, saved.Keys.OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(File.ReadAllBytes(Drive("notes.txt")), File.ReadAllBytes(saved["notes.txt"].FilePath));
            Assert.Equal(File.ReadAllBytes(Drive("report.csv")), File.ReadAllBytes(saved["report.csv"].FilePath));
            Assert.Equal(File.ReadAllBytes(Drive("Budget")), File.ReadAllBytes(saved["Budget.xlsx"].FilePath));
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Which room exactly?").CloudFileId);
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Room 4, second floor.").CloudFileId);
        }

        [Fact]
        public void ICloudSignInWithTwoFactorCodePutsTheDevicesWithBackupIntoTheResult()
        {
            // TaskHost answers the code prompt: first the trusted device, then the code.
            Assert.Equal("status " + EvidenceCenter.Base.TaskStatus.Succesful + " unanswered 0", Host(ICloudPlugin.Name));

            var backups = Manifest(target).Backups;
            var expected = Directory.GetDirectories(Path.Combine(DataFolder, "icloud", "jane@example.com", "backups"))
                .SelectMany(device => Directory.GetDirectories(device).Select(snapshot => Path.GetFileName(device) + "/" + Path.GetFileName(snapshot)))
                .OrderBy(s => s, StringComparer.Ordinal);
            Assert.Equal(expected, backups.Select(b => b.Metadata["Udid"] + "/" + b.Metadata["SnapshotId"]).OrderBy(s => s, StringComparer.Ordinal));
            Assert.All(backups, b => Assert.Equal(BackupType.ITunes, b.Type));
            Assert.Equal("iPhone12,1", backups.First(b => b.Metadata["Udid"].StartsWith("00008030")).Metadata["ProductType"]);
        }

        /// <summary>
        /// Parent side, run by TaskHost.exe, since the task pool runs only the current case's tasks and logs to the
        /// global log (process-wide): the progress page's call on AcquisitionTool, then the task's final status
        /// (for iCloud also how many of the code prompt's answers were left).
        /// </summary>
        public static string RunAcquisition(string serverUrl, string target, string cloud)
        {
            var appData = Directory.CreateDirectory(Path.Combine(target, "appdata")).FullName;
            AppDataHelper.SetAppDataRootFolder(appData, appData, false);
            // Main's InitLogEngine sets the global log, which the task planner writes to.
            ApplicationEnvironment.GlobalLog = new DebugConsoleLogger(false);
            CloudEndpoints.ServerUrl = serverUrl;
            var options = new AcquisitionWizardOptions { AcquisitionType = AcquisitionType.Cloud };
            options.CloudOptions.DownloaderSettings = cloud == ICloudPlugin.Name ? ICloudSettings("correct horse") : DriveSettings("1//alice-refresh", null);
            options.CloudOptions.TargetFolder = target;
            var answers = new Queue<string>(new[] { "1", "424242" });
            if (cloud == ICloudPlugin.Name)
            {
                new Thread(() => AnswerDialogs(answers)) { IsBackground = true }.Start();
                // With no main window the dialog opens on the sign-in's own pool thread, which has no
                // message loop to run the sign-in's continuations a WinForms context would post there.
                WindowsFormsSynchronizationContext.AutoInstall = false;
            }
            var completed = new ManualResetEvent(false);
            var tool = new AcquisitionTool();
            tool.AcquisitionCompleted += (sender, e) => completed.Set();
            var task = tool.StartAcquisitionTask(new NoPresenter(), options, true);
            completed.WaitOne(90000);
            return "status " + task.TaskStatus + (cloud == ICloudPlugin.Name ? " unanswered " + answers.Count : "");
        }

        private sealed class NoPresenter : ITaskProgressPresenter
        {
            public void AddTask(ITask task) { }
            public void UpdateProgress(TaskInformation taskInformation) { }
            public void UpdateCustomData(object data) { }
        }
    }
}
