using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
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

        [Fact]
        public void DriveWithRefreshTokenSavesTheServersFilesAndTheirCommentsAsNotes()
        {
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskHost.exe"),
                string.Join(" ", new[] { "EvidenceCenter.Tests.dll", typeof(CloudAcquisitionToolTests).FullName, nameof(RunAcquisition), CloudEndpoints.ServerUrl, target }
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
                Assert.Equal("status " + EvidenceCenter.Base.TaskStatus.Succesful, text.Result.Trim());
            }

            var image = Manifest(target);
            var saved = image.Files.ToDictionary(f => Path.GetFileName(f.FilePath));
            Assert.Equal(new[] { "Budget.xlsx", "notes.txt", "report.csv" }, saved.Keys.OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(File.ReadAllBytes(Drive("notes.txt")), File.ReadAllBytes(saved["notes.txt"].FilePath));
            Assert.Equal(File.ReadAllBytes(Drive("report.csv")), File.ReadAllBytes(saved["report.csv"].FilePath));
            Assert.Equal(File.ReadAllBytes(Drive("Budget")), File.ReadAllBytes(saved["Budget.xlsx"].FilePath));
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Which room exactly?").CloudFileId);
            Assert.Equal(saved["notes.txt"].Id, image.Notes.Single(n => n.Body == "Room 4, second floor.").CloudFileId);
        }

        /// <summary>
        /// Parent side, run by TaskHost.exe, since the task pool runs only the current case's tasks and logs to the
        /// global log (process-wide): the progress page's call on AcquisitionTool, then the task's final status.
        /// </summary>
        public static string RunAcquisition(string serverUrl, string target)
        {
            var appData = Directory.CreateDirectory(Path.Combine(target, "appdata")).FullName;
            AppDataHelper.SetAppDataRootFolder(appData, appData, false);
            // Main's InitLogEngine sets the global log, which the task planner writes to.
            ApplicationEnvironment.GlobalLog = new DebugConsoleLogger(false);
            CloudEndpoints.ServerUrl = serverUrl;
            var options = new AcquisitionWizardOptions { AcquisitionType = AcquisitionType.Cloud };
            options.CloudOptions.DownloaderSettings = DriveSettings("1//alice-refresh", null);
            options.CloudOptions.TargetFolder = target;
            var completed = new ManualResetEvent(false);
            var tool = new AcquisitionTool();
            tool.AcquisitionCompleted += (sender, e) => completed.Set();
            var task = tool.StartAcquisitionTask(new NoPresenter(), options, true);
            completed.WaitOne(90000);
            return "status " + task.TaskStatus;
        }

        private sealed class NoPresenter : ITaskProgressPresenter
        {
            public void AddTask(ITask task) { }
            public void UpdateProgress(TaskInformation taskInformation) { }
            public void UpdateCustomData(object data) { }
        }
    }
}
