/*
 * Buffers log lines in a concurrent queue and appends them to a file in batches. Each write
 * enqueues a timestamped line and, if no flush is pending, arms a one-shot timer that drains the
 * queue about two seconds later. A pending flag under its own lock keeps at most one timer armed.
 * A separate file lock serializes the timer drain with explicit Flush calls, including the one at
 * process exit. Several overloads swallow formatting errors, so a bad format string drops the line
 * instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Fennetor.IO.Driver;

namespace BradaLin.Utils
{
    public sealed class TaskLogger : IIoLogger
    {
        private readonly object lockTimer = new object();
        private readonly ConcurrentQueue<string> messageQueue = new ConcurrentQueue<string>();
        private readonly Timer msgBufferFlushTimer;
        private readonly object logFileLock = new object();
        private const int msgBufferFlushTime = 2000;
        /// <summary>
        /// Set when the timer is armed and cleared after every drain attempt; it is volatile so
        /// writers see the timer thread's reset.
        /// </summary>
        private volatile bool timerIsEnabled;

        public string LogFile { get; private set; }

        public bool IsTraceEnabled => IsTraceEnabledFlag;

        public static bool IsTraceEnabledFlag => true;


        public TaskLogger(string logFile)
        {
            LogFile = logFile;
            msgBufferFlushTimer = new Timer(OnTick, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            // Messages still queued when the process ends would be lost without this.
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => Flush();
            EnsureLogDirectoryExists();
        }

        private void EnsureLogDirectoryExists()
        {
            var logFileInfo = new FileInfo(LogFile);
            var logDirectory = logFileInfo.Directory;
            if (logDirectory == null)
                return;
            Fennetor.IO.Directory.EnsureExistence(logDirectory.FullName);
        }

        private void WriteMessage(string message)
        {
            messageQueue.Enqueue(message);
            // Only the first message after a drain arms the timer, and later ones join the same
            // batch. For example, lines logged at 0 ms and 1500 ms are both written near 2000 ms.
            lock (lockTimer)
            {
                if (timerIsEnabled)
                    return;
                msgBufferFlushTimer.Change(msgBufferFlushTime, System.Threading.Timeout.Infinite);
                timerIsEnabled = true;
            }
        }

        private void WriteQueueIntoTheFile()
        {
            // I/O errors are swallowed; lines not yet dequeued stay queued for the next drain.
            try
            {
                // This early return still reaches the finally block, so the pending flag is
                // cleared.
                if (!messageQueue.Any())
                    return;
                lock (logFileLock)
                {
                    // OpenOrCreate plus seeking to the end appends to the file;
                    // FileShare.ReadWrite lets other handles read or write it meanwhile.
                    using (var fileStream = new FileStream(LogFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                    {
                        fileStream.Seek(0, SeekOrigin.End);
                        using (var wr = new StreamWriter(fileStream))
                        {
                            string str;

                            // Drains until the queue is empty, including lines enqueued while
                            // writing; disposing the writer flushes them and closes the stream.
                            while (messageQueue.TryDequeue(out str))
                                wr.WriteLine(str);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                timerIsEnabled = false;
            }
        }

        private void OnTick(object state)
        {
            WriteQueueIntoTheFile();
        }

        public void Flush()
        {
            WriteQueueIntoTheFile();
        }


        private string LogWithCurrentObject(string message)
        {
            return message;
        }

        public void LogMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
                throw new ArgumentException("message");
            // Throws for null or empty text, unlike the params overload, which ignores it; the
            // timestamp uses the current culture.
            WriteMessage(string.Format("{0}: {1}", DateTime.Now, message));
        }

        public void LogError(string message, Exception e, params object[] arguments)
        {
            try
            {
                // Formats with the invariant culture; a FormatException from mismatched
                // placeholders is caught and the line is dropped. A null exception adds nothing
                // after the text.
                var str = string.Format(CultureInfo.InvariantCulture, message, arguments);
                WriteMessage(LogWithCurrentObject(string.Format("{0}: Error occurred {1} {2}", DateTime.Now, str, e != null ? e.ToString() : string.Empty)));
            }
            catch
            {
            }
        }

        public void Trace(string message)
        {
            if (!IsTraceEnabled)
                return;
            WriteMessage(string.Format("TRACE {0}, {1}: {2}", System.Threading.Thread.CurrentThread.ManagedThreadId, DateTime.Now, message));
        }

        public void Trace(string message, params object[] arguments)
        {
            if (!IsTraceEnabled)
                return;
            try
            {
                // Without arguments the message is used verbatim, so braces in it need no
                // escaping.
                var str = arguments == null || arguments.Length == 0 ? message : string.Format(message, arguments);
                Trace(str);
            }
            catch
            {
            }
        }

        public void LogError(string message, params object[] arguments)
        {
            LogError(message, null, arguments);
        }

        public void LogError(string message, Exception e)
        {
            // No formatting pass and no catch here; a null exception formats as empty text.
            WriteMessage(LogWithCurrentObject(string.Format("{0}: Error occurred {1} {2}", DateTime.Now, message, e)));
        }

        public void LogMessage(string message, params object[] arguments)
        {
            if (string.IsNullOrEmpty(message))
                return;
            try
            {
                var currentThread = System.Threading.Thread.CurrentThread;
                var str = !string.IsNullOrEmpty(currentThread.Name) ? currentThread.Name : currentThread.ManagedThreadId.ToString();
                WriteMessage(string.Format("{0}, {1}: {2}", str, DateTime.Now, string.Format(CultureInfo.InvariantCulture, message, arguments)));
            }
            catch
            {
            }
        }

        public void LogDebugMessage(string message, params object[] arguments)
        {
        }
    }
}
