using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Tests.Start;
using Fennetor.IO.Driver.Physical;
using Xunit;

namespace EvidenceCenter.Tests.Disk
{
    /// <summary>
    /// The progress page's path: AcquisitionTool starts CreateDiskImageTask, which images a test file named as
    /// \\.\PHYSICALDRIVE0 (EC_PHYSICAL_DISKS) in ApplicationClient.exe. The parent side runs in TaskHost.exe so that
    /// the program finds ApplicationClient.exe beside the running executable.
    /// </summary>
    public class DiskAcquisitionTests : IDisposable
    {
        /// <summary>
        /// One folder per test holds the source disk.img, the app data and every output file.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "acq-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly byte[] source;

        public DiskAcquisitionTests()
        {
            // 5 MiB and 7 sectors: one straddling block for 3 MiB parts; a run of zeros for the empty-block path of E01.
            source = new byte[5 * 1024 * 1024 + 7 * 512];
            // A fixed seed gives the same source bytes on every run.
            new Random(7).NextBytes(source);
            Array.Clear(source, 0, 1024 * 1024);
            // 5,242,880 + 3,584 = 5,246,464 bytes, so 3 MiB parts are 3,145,728 and 2,100,736
            // bytes.
            File.WriteAllBytes(Path.Combine(folder, "disk.img"), source);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SplitRawImageJoinsToTheSourceAndTheLogReportsItsMd5()
        {
            // A cancel delay of -1 never cancels.
            var lines = Acquire("out.001", DiskImageWriteFormat.Raw, 3 * 1024 * 1024, -1);
            Assert.Contains("status " + TaskStatus.Success, lines);
            var parts = Directory.GetFiles(folder, "out.0*").OrderBy(p => p).ToArray();
            Assert.Equal(new[] { "out.001", "out.002" }, parts.Select(Path.GetFileName));
            Assert.Equal(source, parts.SelectMany(File.ReadAllBytes).ToArray());
            // Lowercase hex without dashes, the form the log prints.
            var md5 = BitConverter.ToString(MD5.Create().ComputeHash(source)).Replace("-", "").ToLowerInvariant();
            Assert.Contains(lines, line => line.Contains("MD5: " + md5));
        }

        [Fact]
        public void E01ImageReadsBackEqualThroughLibewf()
        {
            var lines = Acquire("out.E01", DiskImageWriteFormat.E01, 3 * 1024 * 1024, -1);
            Assert.Contains("status " + TaskStatus.Success, lines);
            // E02 exists only if the 3 MiB split took effect.
            Assert.True(File.Exists(Path.Combine(folder, "out.E02")));
            using (var ewf = new EWF.Handle())
            {
                // Every segment has to be given to libewf for the whole medium to read back.
                ewf.Open(new[] { Path.Combine(folder, "out.E01"), Path.Combine(folder, "out.E02") }, EWF.LIBEWF_ACCESS_FLAGS.LIBEWF_ACCESS_FLAG_READ);
                var read = new byte[source.Length];
                Assert.Equal(source.Length, ewf.ReadBuffer(read, read.Length));
                Assert.Equal(source, read);
                ewf.Close();
            }
            // The header value the writer sets, as ewfinfo (ewf-tools) reads it back.
            using (var info = Process.Start(new ProcessStartInfo("ewfinfo", Path.Combine(folder, "out.E01")) { UseShellExecute = false, RedirectStandardOutput = true }))
                Assert.Contains("Software version used:\t" + BrandManager.ProductVersionWithBuild + "\n", info.StandardOutput.ReadToEnd());
        }

        [Fact]
        public void CancelEndsTheTaskCancelled()
        {
            // Split 0 turns splitting off; a delay of 0 cancels at once, possibly while the task
            // is still queued.
            var lines = Acquire("out.001", DiskImageWriteFormat.Raw, 0, 0);
            Assert.Contains("status " + TaskStatus.Canceled, lines);
        }

        [Fact]
        public void UnconfiguredDriveFailsWithCannotOpen()
        {
            // PHYSICALDRIVE7 is not configured: the log must name it and no output file may
            // appear.
            var lines = Acquire("out.001", DiskImageWriteFormat.Raw, 0, -1, @"\\.\PHYSICALDRIVE7");
            Assert.Contains("status " + TaskStatus.Failure, lines);
            Assert.Contains(lines, line => line.Contains(@"\\.\PHYSICALDRIVE7"));
            Assert.False(File.Exists(Path.Combine(folder, "out.001")));
        }

        [Fact]
        public void VerificationFailsOnAChangedImage()
        {
            var image = Path.Combine(folder, "changed.001");
            var changed = (byte[]) source.Clone();
            // One flipped bit in the middle is enough to change the MD5.
            changed[changed.Length / 2] ^= 1;
            File.WriteAllBytes(image, changed);
            var options = new DiskImagerProcessOptions { HashType = HashAlgorithmType.Md5, HashAndVerifyOutput = true };
            var worker = new DiskImagerProcessWorker(options, "verify") { TaskLogger = new DebugConsoleLogger(true) };
            Assert.False(worker.VerifyImage(image, new[] { MD5.Create().ComputeHash(source) }));
            // The same check passes on the original bytes, so the failure came from the one
            // changed bit.
            File.WriteAllBytes(image, source);
            Assert.True(worker.VerifyImage(image, new[] { MD5.Create().ComputeHash(source) }));
        }

        private List<string> Acquire(string output, DiskImageWriteFormat format, long split, int cancelAfterMs, string drive = @"\\.\PHYSICALDRIVE0")
        {
            // Splitting on both '\n' and '\r' and dropping empties gives one entry per line for
            // either line ending.
            return WizardHost.Host(folder, typeof(DiskAcquisitionTests), nameof(RunAcquisition),
                    folder, drive, Path.Combine(folder, output), format.ToString(), split.ToString(), cancelAfterMs.ToString())
                .Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Parent side, run by TaskHost.exe: the progress page's calls on AcquisitionTool, then the final status and the
        /// task's log as the page received it.
        /// </summary>
        public static string RunAcquisition(string appData, string drive, string output, string format, string split, string cancelAfterMs)
        {
            // App data of the host process goes into the test folder, which Dispose deletes.
            AppDataHelper.SetAppDataRootFolder(appData, appData, false);
            // Main's InitLogEngine sets the global log, which the task planner writes to.
            ApplicationEnvironment.GlobalLog = new DebugConsoleLogger(false);
            var options = new AcquisitionWizardOptions
            {
                AcquisitionType = AcquisitionType.Disk,
                DiskOptions = new DiskImagerProcessOptions
                {
                    SourceDiskName = drive,
                    IsPhysicalDisk = true,
                    DestinationImageFilePath = output,
                    ImageFormat = (DiskImageWriteFormat) Enum.Parse(typeof(DiskImageWriteFormat), format),
                    SplitOutput = long.Parse(split) > 0,
                    SplitPartSizeBytes = long.Parse(split),
                    HashType = HashAlgorithmType.Md5AndSha1,
                    HashAndVerifyOutput = true
                }
            };
            var log = new StringBuilder();
            var completed = new ManualResetEvent(false);
            var tool = new AcquisitionTool();
            // The log may be written from other threads, so appending and reading both lock it.
            tool.LogTextReady += (sender, e) => { lock (log) log.Append(e.Text); };
            tool.AcquisitionCompleted += (sender, e) => completed.Set();
            var task = tool.StartAcquisitionTask(new NoPresenter(), options, true);
            // A negative delay means the task is never cancelled.
            if (int.Parse(cancelAfterMs) >= 0)
            {
                Thread.Sleep(int.Parse(cancelAfterMs));
                tool.CancelCurrentTaskAndWaitCompleted();
            }
            // A task cancelled while still queued reads as finished without completing.
            if (!task.IsFinished())
            {
                // Bounded at 90 s; if it expires, the status reported is whatever the task holds
                // then.
                completed.WaitOne(90000);
            }
            // Callers look for the first line "status " followed by the task status.
            lock (log) return "status " + task.TaskStatus + Environment.NewLine + log;
        }

        /// <summary>
        /// Progress is discarded; only the status and the log are checked.
        /// </summary>
        private sealed class NoPresenter : ITaskProgressPresenter
        {
            public void AddTask(ITask task) { }
            public void UpdateProgress(TaskInformation taskInformation) { }
            public void UpdateCustomData(object data) { }
        }
    }
}
