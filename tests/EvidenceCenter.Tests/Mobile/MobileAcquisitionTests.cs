using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Tests.Apple;
using Xunit;

namespace EvidenceCenter.Tests.Mobile
{
    /// <summary>
    /// The progress page's path for a phone: AcquisitionTool starts CreateMobileDeviceImageTask, which backs the phone up
    /// in ApplicationClient.exe. The parent side runs in TaskHost.exe, beside ApplicationClient.exe.
    /// </summary>
    [Collection("StandInPhone")]
    public class MobileAcquisitionTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mob-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AdbBackupWritesWhatThePhoneSent()
        {
            var backup = Path.Combine(folder, "phone.bin");
            var bytes = new byte[300 * 1024];
            new Random(9).NextBytes(bytes);
            File.WriteAllBytes(backup, bytes);
            // The options page gives the file the backup goes to.
            var output = Path.Combine(folder, "phone.ab");
            using (var usb = new PhoneOnUsb(o => o.BackupFile = backup))
            {
                var lines = Acquire(folder, DeviceType.AndroidDevice, usb.Phone.Options.Serial, output);
                Assert.True(lines.Contains("status " + TaskStatus.Success), string.Join("\n", lines));
                Assert.Equal(bytes, File.ReadAllBytes(output));
            }
        }

        internal static List<string> Acquire(string folder, DeviceType type, string serial, string output)
        {
            var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskHost.exe"),
                string.Join(" ", new[] { "EvidenceCenter.Tests.dll", typeof(MobileAcquisitionTests).FullName, nameof(RunAcquisition),
                    folder, type.ToString(), serial, output }
                    // Mono splits the command line as a shell does: a backslash inside quotes escapes the next one.
                    .Select(a => "\"" + (Type.GetType("Mono.Runtime") != null ? a.Replace("\\", "\\\\") : a) + "\"")))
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
                return text.Result.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        /// <summary>
        /// Parent side, run by TaskHost.exe: the progress page's calls on AcquisitionTool, then the final status and the
        /// task's log as the page received it.
        /// </summary>
        public static string RunAcquisition(string appData, string type, string serial, string output)
        {
            AppDataHelper.SetAppDataRootFolder(appData, appData, false);
            ApplicationEnvironment.GlobalLog = new DebugConsoleLogger(false);
            var options = new AcquisitionWizardOptions
            {
                AcquisitionType = AcquisitionType.Mobile,
                MobileOptions = new MobileImagerOptions
                {
                    DeviceType = (DeviceType) Enum.Parse(typeof(DeviceType), type),
                    SourceDeviceName = serial,
                    DestinationPath = output
                }
            };
            var log = new StringBuilder();
            var completed = new ManualResetEvent(false);
            var tool = new AcquisitionTool();
            tool.LogTextReady += (sender, e) => { lock (log) log.Append(e.Text); };
            tool.AcquisitionCompleted += (sender, e) => completed.Set();
            var task = tool.StartAcquisitionTask(new NoPresenter(), options, true);
            if (!task.IsFinished())
            {
                completed.WaitOne(90000);
            }
            lock (log) return "status " + task.TaskStatus + Environment.NewLine + log;
        }

        private sealed class NoPresenter : ITaskProgressPresenter
        {
            public void AddTask(ITask task) { }
            public void UpdateProgress(TaskInformation taskInformation) { }
            public void UpdateCustomData(object data) { }
        }
    }

    /// <summary>The same path for an iPhone: the stand-in's backup under DestinationPath/&lt;serial&gt;.</summary>
    [Collection("StandInIPhone")]
    public class AppleAcquisitionTests
    {
        [Fact]
        public void BackupLandsInTheSerialsFolder()
        {
            using (var phone = new StandInIPhone())
            {
                var lines = MobileAcquisitionTests.Acquire(phone.Folder, DeviceType.AppleDevice, StandInIPhone.Udid, phone.Destination);
                Assert.True(lines.Contains("status " + TaskStatus.Success), string.Join("\n", lines));
                Assert.True(File.Exists(Path.Combine(phone.Destination, StandInIPhone.Udid, "Manifest.plist")));
                Assert.Single(Directory.GetFiles(phone.Destination, "*.belkaml"));
            }
        }
    }
}
