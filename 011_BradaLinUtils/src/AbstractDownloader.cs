using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BradaLin.Utils;
using Fennetor.IO.Driver;

namespace BradaLin
{
    /// <summary>
    /// Runs the tasks of one account download. Estimation and Progress are the sums over the
    /// added tasks; ProgressChanged reports that sum, CurrentOperationProgressChanged the task's own.
    /// </summary>
    public abstract class AbstractDownloader
    {
        private readonly List<AbstractTask> tasks = new List<AbstractTask>();
        private IIoLogger log;
        private Status status = Status.Initialized;

        protected AbstractDownloader(CancellationToken cancellationToken)
        {
            CancellationToken = cancellationToken;
        }

        public CancellationToken CancellationToken { get; }

        /// <summary>
        /// Falls back to the global downloader log. Handed to every added task.
        /// </summary>
        public IIoLogger Log
        {
            get { return log ?? DownloaderGlobalLog.Log; }
            set { log = value; }
        }

        public TaskStatusAccumulator StatusAccumulator { get; } = new TaskStatusAccumulator();

        public Status Status
        {
            get { return status; }
            protected set
            {
                status = value;
                StatusChanged?.Invoke(this, new StatusChangedEventArgs(value));
            }
        }

        public int Estimation
        {
            get { lock (tasks) return tasks.Sum(task => task.Estimation); }
        }

        public int Progress
        {
            get { lock (tasks) return tasks.Sum(task => task.Progress); }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<ProgressChangedEventArgs> CurrentOperationProgressChanged;

        public event EventHandler<EstimationChangedEventArgs> EstimationChanged;

        public event EventHandler<PreliminaryResultsReadyEventArgs> PreliminaryResultsReady;

        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Hands the downloader's token and log to the task and forwards its events.
        /// </summary>
        protected void AddTask(AbstractTask task)
        {
            task.CancellationToken = CancellationToken;
            task.Log = Log;
            lock (tasks)
                tasks.Add(task);

            task.ProgressChanged += (sender, args) =>
            {
                CurrentOperationProgressChanged?.Invoke(this, args);
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(args.Task, Status.ToString(), Progress));
            };
            task.EstimationChanged += (sender, args) => EstimationChanged?.Invoke(this, new EstimationChangedEventArgs(args.Task, Estimation));
            task.PreliminaryResultsReady += (sender, args) => PreliminaryResultsReady?.Invoke(this, args);
            EstimationChanged?.Invoke(this, new EstimationChangedEventArgs(task, Estimation));
        }

        protected void Done()
        {
            Log.LogMessage("Done.");
            Status = Status.Done;
        }

        protected void Error(string message)
        {
            Error(message, null);
        }

        /// <summary>
        /// Logs the error, counts it as a failure and ends the download with the Error status.
        /// </summary>
        protected void Error(string message, Exception exception)
        {
            Log.LogError(message, exception);
            StatusAccumulator.FailureOccurred();
            Status = Status.Error;
        }
    }
}
