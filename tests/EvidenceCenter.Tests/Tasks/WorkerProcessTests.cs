using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using EvidenceCenter.ApplicationClient;
using EvidenceCenter.Base;
using EvidenceCenter.Tests.Start;
using ProtoBuf;
using Xunit;

namespace EvidenceCenter.Tests.Tasks
{
    /// <summary>
    /// The main program's ApplicationPipeServer starts ApplicationClient.exe, which loads the initializer and worker
    /// from this assembly, runs the worker and reports back. The parent side runs in TaskHost.exe, so that the folder
    /// of the running executable (where the program looks for ApplicationClient.exe) is this test output folder.
    /// </summary>
    public class WorkerProcessTests
    {
        [Fact]
        public void ChildRunsTheWorkerAndReportsProgressAndStatus()
        {
            var lines = RunInHost(nameof(RunParent), Guid.NewGuid().ToString(), "3", "-1");
            Assert.Contains("started True", lines);
            Assert.Equal(new[] { "progress step 33", "progress step 66", "progress step 100" }, lines.Where(l => l.StartsWith("progress")));
            Assert.Contains("data " + TaskStatus.Success, lines);
            Assert.Contains("ran True", lines);
        }

        [Fact]
        public void CancelReachesTheWorkerAndEndsItCancelled()
        {
            var lines = RunInHost(nameof(RunParent), Guid.NewGuid().ToString(), "100", "1500");
            Assert.Contains("data " + TaskStatus.Canceled, lines);
            Assert.Contains("ran True", lines);
            Assert.InRange(lines.Count(l => l.StartsWith("progress")), 1, 99);
        }

        [Fact]
        public void StartFailsWithinTheTimeoutWhenTheChildNeverConnects()
        {
            // The pipe name is the child's first argument; with a space in it the child is handed a name that
            // does not exist and never reaches the server's pipe.
            var lines = RunInHost(nameof(RunParent), "no such " + Guid.NewGuid(), "3", "-1");
            Assert.Contains("started False", lines);
            // The server waits 5 s for the child (clientTimeout), then gives up.
            Assert.InRange(double.Parse(lines.Single(l => l.StartsWith("seconds ")).Substring(8), System.Globalization.CultureInfo.InvariantCulture), 4, 30);
        }

        /// <summary>
        /// Parent side, run by TaskHost.exe: starts the child, runs a worker of the given number of steps, cancels it
        /// after cancelAfterMs unless that is negative, and returns what came back, one line each.
        /// </summary>
        public static string RunParent(string pipeName, string steps, string cancelAfterMs)
        {
            var lines = new List<string>();
            var cancelable = new FlagCancelable();
            var watch = Stopwatch.StartNew();
            using (var server = new ApplicationPipeServer(new TestInitializer(), new DebugConsoleLogger(true), cancelable, pipeName, 5000, "Test worker"))
            {
                server.ProgressInfo += (op, percent) => { lock (lines) lines.Add("progress " + op + " " + percent); };
                server.CustomDataReady += (sender, data) => { lock (lines) lines.Add("data " + (data is TaskStatus ? data : "of type " + data.GetType())); };
                var started = server.Start();
                lines.Add("started " + started);
                if (started)
                {
                    if (int.Parse(cancelAfterMs) >= 0)
                    {
                        ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(int.Parse(cancelAfterMs)); cancelable.RequestCancel(); });
                    }
                    lines.Add("ran " + server.ScheduleAndRunTask(new TestWorker { Steps = int.Parse(steps), StepMs = 100 }));
                }
            }
            lines.Add("seconds " + watch.Elapsed.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
            lock (lines) return string.Join(Environment.NewLine, lines);
        }

        static List<string> RunInHost(string method, params string[] arguments)
        {
            return WizardHost.Host(AppDomain.CurrentDomain.BaseDirectory, typeof(WorkerProcessTests), method, arguments)
                .Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        sealed class FlagCancelable : ICancelable
        {
            volatile bool cancelled;

            public ManualResetEvent RequestCancel()
            {
                cancelled = true;
                return null;
            }

            public void ProcessCancel()
            {
                if (cancelled)
                    throw new CancelRequestedException();
            }
        }
    }

    /// <summary>Initializer sent to the child; it sets nothing up.</summary>
    [ProtoContract]
    public class TestInitializer : IProcessInitializable
    {
        [ProtoMember(1)] public string LogFile { get; set; }

        public bool Initialize() { return true; }

        public void RegisterSingleSource(IDisk disk) { }

        public void RegisterSingleSource(int diskId) { }

        public void Dispose() { }
    }

    /// <summary>Worker run by the child: reports progress for each step, then its final status as custom data.</summary>
    [ProtoContract]
    public class TestWorker : IApplicationWorker
    {
        int cancelRequested;

        [ProtoMember(1)] public int Steps { get; set; }
        [ProtoMember(2)] public int StepMs { get; set; }

        public event EvidenceCenter.ApplicationClient.OnProgress ProgressInfo;
        public event OnData CustomDataReady;
        public event OnUpdate Update;

        public bool CloseProcessOnComplete { get { return true; } }
        public ITaskLogger TaskLogger { get; set; }
        public IProcessInitializable ProcessContext { get; set; }
        public string TaskName { get { return "Test worker"; } }

        public void Run()
        {
            for (var i = 1; i <= Steps; i++)
            {
                ProcessCancel();
                Thread.Sleep(StepMs);
                ProgressInfo("step", i * 100 / Steps);
            }
        }

        public void Finalize(System.Threading.Tasks.TaskStatus status)
        {
            // The final status crosses the pipe as a boxed enum, as BaseApplicationWorker sends it.
            CustomDataReady(this, cancelRequested == 1 ? TaskStatus.Canceled
                : status == System.Threading.Tasks.TaskStatus.RanToCompletion ? TaskStatus.Success : TaskStatus.Failure);
        }

        public ManualResetEvent RequestCancel()
        {
            Interlocked.Exchange(ref cancelRequested, 1);
            return null;
        }

        public void ProcessCancel()
        {
            if (cancelRequested == 1)
                throw new CancelRequestedException();
        }

        public void Dispose() { }
    }
}
