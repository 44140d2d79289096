using System;
using System.Threading;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.Downloader;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition
{
    /// <summary>
    /// Starts the acquisition task the wizard options describe and reports its elapsed time, its
    /// log text and its completion to the progress page.
    /// </summary>
    internal class AcquisitionTool
    {
        private const int ElapsedTimeRefreshMs = 1000;

        private readonly object _sync = new object();
        private readonly ManualResetEvent _taskCompleted = new ManualResetEvent(true);
        private BaseTask _currentTask;
        private LogFileMonitor _logFileMonitor;
        private Timer _elapsedTimeTimer;
        private DateTime _startTime;

        /// <summary>
        /// Online manual the help texts of the wizard link to.
        /// </summary>
        public static string OnlineHelpUrl
        {
            get { return HelpHelper.GetHelpUrl(HelpTopic.MainWindow); }
        }

        public event EventHandler<TaskElapsedTimeArgs> TaskElapsedTimeChanged;
        public event EventHandler<TaskCompletedEventArgs> AcquisitionCompleted;
        public event EventHandler<LogFileMonitorEventArgs> LogTextReady;

        /// <summary>
        /// Creates the task for the chosen acquisition type and hands it to the task manager.
        /// With showProgress the elapsed time and the task's log are reported while it runs.
        /// </summary>
        public BaseTask StartAcquisitionTask(ITaskProgressPresenter progressPresenter, AcquisitionWizardOptions options, bool showProgress)
        {
            BaseTask task = CreateTask(progressPresenter, options);
            if (task == null)
            {
                return null;
            }

            lock (_sync)
            {
                _currentTask = task;
                _taskCompleted.Reset();
                _startTime = DateTime.Now;
            }
            if (showProgress)
            {
                task.TaskStarted += () => StartLogMonitor(task);
                _elapsedTimeTimer = new Timer(OnElapsedTimeTimerTick, null, 0, ElapsedTimeRefreshMs);
            }
            task.TaskCompleted += OnTaskCompleted;

            TaskManager.Instance.AddTask(task);
            return task;
        }

        private static BaseTask CreateTask(ITaskProgressPresenter progressPresenter, AcquisitionWizardOptions options)
        {
            switch (options.AcquisitionType)
            {
                case AcquisitionType.Disk:
                    return new CreateDiskImageTask(progressPresenter, options.DiskOptions);
                case AcquisitionType.Mobile:
                    return new CreateMobileDeviceImageTask(progressPresenter, options.MobileOptions);
                case AcquisitionType.Cloud:
                    return new CloudDownloadTask(progressPresenter, options.CloudOptions.DownloaderSettings, options.CloudOptions.TargetFolder);
                default:
                    throw new NotSupportedException(options.AcquisitionType.ToString());
            }
        }

        /// <summary>
        /// A task whose completion was reported counts as ended, though BaseTask marks itself
        /// finished only after its completion handlers (the page's among them) have run.
        /// </summary>
        public bool HasRunningTasks()
        {
            var task = _currentTask;
            return task != null && !task.IsFinished() && !_taskCompleted.WaitOne(0);
        }

        /// <summary>
        /// Asks the running task to stop and blocks until it has completed.
        /// </summary>
        public void CancelCurrentTaskAndWaitCompleted()
        {
            var task = _currentTask;
            if (task == null)
            {
                return;
            }
            TaskManager.CancelTask(task);
            // A task cancelled before it ran never raises TaskCompleted, but then reads as
            // finished.
            while (!_taskCompleted.WaitOne(100) && !task.IsFinished())
            {
            }
        }

        /// <summary>
        /// Leaves the task running but stops reporting it to the page.
        /// </summary>
        public void DisconnectCurrentTaskFromWizardUi()
        {
            TaskElapsedTimeChanged = null;
            AcquisitionCompleted = null;
            LogTextReady = null;
            StopReporting(false);
        }

        private void StartLogMonitor(BaseTask task)
        {
            var logFile = task.TaskLogger != null ? task.TaskLogger.LogFile : null;
            if (string.IsNullOrEmpty(logFile))
            {
                return;
            }
            lock (_sync)
            {
                _logFileMonitor = new LogFileMonitor(logFile);
                _logFileMonitor.TextReady += OnLogTextReady;
                _logFileMonitor.Start();
            }
        }

        private void OnLogTextReady(object sender, LogFileMonitorEventArgs e)
        {
            var handler = LogTextReady;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnElapsedTimeTimerTick(object state)
        {
            var handler = TaskElapsedTimeChanged;
            if (handler != null)
            {
                handler(this, new TaskElapsedTimeArgs((DateTime.Now - _startTime).ToString(@"hh\:mm\:ss")));
            }
        }

        /// <summary>
        /// Stops the elapsed time timer and the log monitor; the monitor's last read delivers
        /// the log's remaining text when lastRead is set.
        /// </summary>
        private void StopReporting(bool lastRead)
        {
            lock (_sync)
            {
                if (_elapsedTimeTimer != null)
                {
                    _elapsedTimeTimer.Dispose();
                    _elapsedTimeTimer = null;
                }
                if (_logFileMonitor != null)
                {
                    if (!lastRead)
                    {
                        _logFileMonitor.TextReady -= OnLogTextReady;
                    }
                    _logFileMonitor.Stop();
                    _logFileMonitor = null;
                }
            }
        }

        private void OnTaskCompleted(ITask completedTask)
        {
            StopReporting(true);
            OnElapsedTimeTimerTick(null);
            _taskCompleted.Set();
            var handler = AcquisitionCompleted;
            if (handler != null)
            {
                handler(this, new TaskCompletedEventArgs(completedTask));
            }
        }
    }
}
