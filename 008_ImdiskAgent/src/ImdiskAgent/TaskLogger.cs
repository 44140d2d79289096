/*
 * Buffers log lines in memory and appends them to a timestamped text file in batches. Each write
 * enqueues a formatted line, and the first write since the last flush arms a one-shot 10-second
 * timer. The timer callback swaps in an empty queue and appends the old one to the file. Flush,
 * and so Dispose, performs the same write at once, with file writes serialized by a lock.
 */
using Fennetor.IO.Driver;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace ImdiskAgent
{
    internal sealed class TaskLogger : IIoLogger, IDisposable
    {
        private const string logExtension = ".txt";
        /// <summary>
        /// Read once per process: Trace writes only when some command-line argument equals -trace,
        /// ignoring case.
        /// </summary>
        private static readonly bool isTraceEnabled = Environment.GetCommandLineArgs().Any(param => param.Equals("-trace", StringComparison.InvariantCultureIgnoreCase));
        public string LogFile { get; private set; }
        private readonly Timer msgBufferFlushTimer;
        private readonly int msgBufferFlushTime = 10000; // '10 sec'.
        private ConcurrentQueue<string> messageQueue = new ConcurrentQueue<string>();
        private readonly object writeLogLock = new object();

        private TaskLogger()
        {
            // The autoflushBufferTimer flushes the queue content into file, this is the only way to write data into file.
            msgBufferFlushTimer = new Timer(OnTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        public TaskLogger(string logFolder, string name)
            : this()
        {
            LogFile = GetLogFilePath(logFolder, name);
            StartByName(logFolder, name);
        }

        private static string GetLogFilePath(string logFolder, string name)
        {
            var random = Guid.NewGuid();
            // The name is year.month.day_hour.minute.second with two-digit fields, then the first
            // two characters of a new GUID, then the cleaned name cut to 15 characters, plus .txt.
            // The GUID fragment makes a clash between loggers started in the same second less
            // likely.
            return Path.Combine(logFolder, string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}.{1:D2}.{2:D2}_{3:D2}.{4:D2}.{5:D2}.{6}.{7}",
                    DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    DateTime.Now.Hour,
                    DateTime.Now.Minute,
                    DateTime.Now.Second,
                    random.ToString().Substring(0, 2),
                    global::Fennetor.IO.Path.CleanupFileName(name.Substring(0, Math.Min(name.Length, 15))))) + logExtension;
        }

        private void StartByName(string logFolder, string name)
        {
            // Only the header falls back to Unknown; the file name was already built from name.
            if (string.IsNullOrEmpty(name))
            {
                name = "Unknown";
            }
            Fennetor.IO.Directory.EnsureExistence(logFolder);
            // The header is the first queued line, so it reaches the file at the first flush.
            WriteMessage(FormatHeader(string.Format("{0} {1}", name, DateTime.Now)));
        }

        private static string FormatHeader(string customHeaderText)
        {
            return string.Format("{0}\r\nImdiskAgent\r\n{1}",
                customHeaderText, new String('=', 54));
        }

        private string FormatMessageSafe(string message, params object[] args)
        {
            // Without arguments the message is returned unformatted, so braces survive; with
            // arguments a format error yields an empty string instead of throwing.
            if (args == null || !args.Any())
            {
                return message;
            }
            try
            {
                return string.Format(CultureInfo.InvariantCulture, message, args);
            }
            catch { }
            return string.Empty;
        }

        private string CurrentThreadIdentity
        {
            get
            {
                var tn = Thread.CurrentThread.Name;
                // Falls back to the managed thread id when the thread has no name.
                return !string.IsNullOrEmpty(tn) ? tn : Thread.CurrentThread.ManagedThreadId.ToString();
            }
        }

        public void Trace(string message, params object[] arguments)
        {
            if (!isTraceEnabled)
            {
                return;
            }
            WriteMessage(string.Format("Trace {0}, {1}: {2}", CurrentThreadIdentity, DateTime.Now, FormatMessageSafe(message, arguments)));
        }

        public void LogError(string message, params object[] arguments)
        {
            LogError(message, null, arguments);
        }

        public void LogError(string message, Exception e, params object[] arguments)
        {
            WriteMessage(string.Format("Error {0}, {1}: {2}, {3}", CurrentThreadIdentity, DateTime.Now, FormatMessageSafe(message, arguments), e != null ? e.ToString() : string.Empty));
        }

        public void LogMessage(string message, params object[] arguments)
        {
            // Null or empty messages are dropped; LogError has no such check.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            WriteMessage(string.Format("{0}, {1}: {2}", CurrentThreadIdentity, DateTime.Now, FormatMessageSafe(message, arguments)));
        }

        public void LogDebugMessage(string message, params object[] arguments)
        {
        }

        private void WriteMessage(string message)
        {
            messageQueue.Enqueue(message);
            // If this is the first message after the last flush - run timer to flush the message queue into file after some time.
            if (Interlocked.CompareExchange(ref timerIsEnabled, 1, 0) == 1)
            {
                // tiner already enabled - do nothing
                return;
            }
            // Reached only by the caller that moved timerIsEnabled from 0 to 1, so the timer is
            // armed once per batch and later writes just join the queue.
            msgBufferFlushTimer.Change(msgBufferFlushTime, Timeout.Infinite);
        }

        private void WriteQueueIntoTheFile()
        {
            try
            {
                // Swapping first lets writers keep enqueuing into a fresh queue while the old one
                // is written out.
                ConcurrentQueue<string> queue = Interlocked.Exchange(
                    ref messageQueue,
                    new ConcurrentQueue<string>());
                lock (writeLogLock)
                {
                    // If the log folder is gone, the swapped-out messages are dropped.
                    if (!Directory.Exists(Path.GetDirectoryName(LogFile)))
                    {
                        return;
                    }
                    try
                    {
                        // Opens in append mode, so each flush adds to the file; a write error is
                        // swallowed and that batch is lost.
                        using (var writer = new StreamWriter(LogFile, true))
                        {
                            foreach (var msg in queue)
                            {
                                writer.WriteLine(msg);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                // Always clears the flag, so the next message arms the timer again.
                Interlocked.Exchange(ref timerIsEnabled, 0);
            }
        }

        private void OnTick(object state)
        {
            WriteQueueIntoTheFile();
        }

        /// <summary>
        /// Set to 1 when the timer is armed and back to 0 after each write attempt; changed only
        /// through Interlocked.
        /// </summary>
        private int timerIsEnabled;

        public void Flush()
        {
            WriteQueueIntoTheFile();
        }

        public void Dispose()
        {
            // Dispose only flushes the queued messages synchronously.
            Flush();
        }
    }
}
