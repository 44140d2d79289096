using System;
using System.Threading;
using BradaLin.Utils;
using Fennetor.IO.Driver;

namespace BradaLin
{
    /// <summary>
    /// One step of a download. Progress and Estimation are counted in the task's own units;
    /// every change is reported through the events, which a downloader forwards.
    /// </summary>
    public abstract class AbstractTask
    {
        private IIoLogger log;
        private int estimation;
        private int progress;

        /// <summary>
        /// Falls back to the global downloader log, so a task run outside a downloader still logs.
        /// </summary>
        public IIoLogger Log
        {
            get { return log ?? DownloaderGlobalLog.Log; }
            set { log = value; }
        }

        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// The same token as CancellationToken.
        /// </summary>
        public CancellationToken Cancellation
        {
            get { return CancellationToken; }
            set { CancellationToken = value; }
        }

        public int Estimation
        {
            get { return estimation; }
            set
            {
                estimation = value;
                EstimationChanged?.Invoke(this, new EstimationChangedEventArgs(this, value));
            }
        }

        public int Progress
        {
            get { return progress; }
            set
            {
                progress = value;
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, GetType().Name, value));
            }
        }

        public Utils.TaskStatus TaskStatus { get; protected set; } = Utils.TaskStatus.NotStarted;

        public TaskStatusAccumulator StatusAccumulator { get; } = new TaskStatusAccumulator();

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<EstimationChangedEventArgs> EstimationChanged;

        public event EventHandler<PreliminaryResultsReadyEventArgs> PreliminaryResultsReady;

        /// <summary>
        /// Logs the failure and counts it, so the task ends as Failure or Errors.
        /// </summary>
        protected void FailureOccured(string message, Exception exception)
        {
            Log.LogError(message, exception);
            StatusAccumulator.FailureOccurred();
        }

        /// <summary>
        /// Wraps DoRun: marks the task in process, completes the progress on return and takes the
        /// final status from the accumulator. A cancellation marks it Canceled and is rethrown.
        /// </summary>
        protected async System.Threading.Tasks.Task<TResult> RunCore<TResult>(Func<System.Threading.Tasks.Task<TResult>> doRun)
        {
            TaskStatus = Utils.TaskStatus.InProcess;
            try
            {
                var result = await doRun();
                Progress = Estimation;
                TaskStatus = StatusAccumulator.Status;
                return result;
            }
            catch (OperationCanceledException)
            {
                TaskStatus = Utils.TaskStatus.Canceled;
                throw;
            }
        }
    }
}
