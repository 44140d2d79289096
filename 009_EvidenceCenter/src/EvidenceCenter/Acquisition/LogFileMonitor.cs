/*
 * Tails a growing text file by polling it about once a second on a timer and raising TextReady
 * with the text appended since the previous poll. _currentFileSize holds the byte offset already
 * reported. Start resets it to zero, so the first poll delivers the existing content. A
 * lock-protected flag lets only one check run at a time, so a tick that overlaps another check,
 * including the final check in Stop, is skipped rather than reading the same bytes twice.
 */
using System;
using System.IO;
using EvidenceCenter.Base.Threading;

namespace EvidenceCenter.Acquisition
{
    public class LogFileMonitorEventArgs : EventArgs
    {
        public string Text { get; set; }
    }

    public class LogFileMonitor
    {
        private const int _logFileCheckPeriodMs = 1000;
        public EventHandler<LogFileMonitorEventArgs> TextReady;
        private long _currentFileSize;
        private readonly string _path = string.Empty;
        private ManualThreadTimer _checkLogTimer;
        private readonly object _checkSyncObj = new object();
        private bool _isCheckingLog;

        public LogFileMonitor(string path)
        {
            _path = path;
        }

        public void Start()
        {
            _currentFileSize = 0;
            _checkLogTimer = new ManualThreadTimer("Log file monitor", state => CheckLog(), null, _logFileCheckPeriodMs);
        }

        /// <summary>
        /// Reads from the saved offset to the end, hands the text to TextReady, and only then
        /// advances the offset. A failure before that point leaves the same range to be read on the
        /// next poll. Exceptions are swallowed, and the flag is released in finally.
        /// </summary>
        private void CheckLog()
        {
            if (StartCheckingLog())
            {
                try
                {
                    long actualFileSize = new FileInfo(_path).Length;
                    // A file no larger than the reported offset yields nothing. A truncated file
                    // stays silent until it grows past the old offset.
                    if (_currentFileSize >= actualFileSize)
                    {
                        return;
                    }

                    // FileShare.ReadWrite lets the file be opened while the writing process still
                    // holds it open for writing.
                    using (var stream = File.Open(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            reader.BaseStream.Seek(_currentFileSize, SeekOrigin.Begin);
                            var text = reader.ReadToEnd();
                            // The stream position after ReadToEnd becomes the new offset. This
                            // also covers bytes appended after the length was sampled above.
                            actualFileSize = reader.BaseStream.Position;
                            if (TextReady != null)
                            {
                                TextReady(this, new LogFileMonitorEventArgs { Text = text });
                            }
                        }
                    }

                    _currentFileSize = actualFileSize;
                }
                catch (Exception)
                {
                }
                finally
                {
                    DoneCheckingLog();
                }
            }
        }

        /// <summary>
        /// Disposes the timer first, then runs one last check to report text written since the
        /// final tick.
        /// </summary>
        public void Stop()
        {
            if (_checkLogTimer != null)
            {
                _checkLogTimer.Dispose();
                _checkLogTimer = null;
            }

            CheckLog();
        }

        protected bool StartCheckingLog()
        {
            lock (_checkSyncObj)
            {
                if (_isCheckingLog)
                {
                    return false;
                }

                _isCheckingLog = true;
                return true;
            }
        }

        protected void DoneCheckingLog()
        {
            lock (_checkSyncObj)
            {
                _isCheckingLog = false;
            }
        }
    }
}
