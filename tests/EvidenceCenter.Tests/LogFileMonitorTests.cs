using System.IO;
using System.Text;
using System.Threading;
using EvidenceCenter.Acquisition;
using Xunit;

namespace EvidenceCenter.Tests
{
    /// <summary>The progress page shows the child's log live through LogFileMonitor.</summary>
    public class LogFileMonitorTests
    {
        [Fact]
        public void ReportsOnlyTheTextAppendedSinceTheLastCheck()
        {
            string path = Path.GetTempFileName();
            try
            {
                var seen = new StringBuilder();
                var monitor = new LogFileMonitor(path);
                // TextReady may be raised on another thread, so appends are locked.
                monitor.TextReady += (s, e) => { lock (seen) seen.Append(e.Text); };
                // This line is written before Start and must still be reported, so the monitor
                // reads from the start of the file, not its end.
                File.WriteAllText(path, "first line\n");
                monitor.Start();
                Thread.Sleep(1500);
                // The second line is appended after the first check has had time to run, so only
                // Stop can pick it up.
                File.AppendAllText(path, "second line\n");
                monitor.Stop();
                Assert.Equal("first line\nsecond line\n", seen.ToString());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
