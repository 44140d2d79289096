using System.Threading;

namespace BaseHelpers
{
    /// <summary>
    /// Work run under a task controller; the returned object is the task result.
    /// </summary>
    public delegate object TaskWorker(ITaskController taskController);

    /// <summary>
    /// Generic itnerface for management of a task.
    /// </summary>
    public interface ITaskController
    {
        /// <summary>
        /// Logger to store task-related logs.
        /// </summary>
        ILog TaskLog { get; }

        /// <summary>
        /// The task being controlled.
        /// </summary>
        Task Task { get; }

        //*** ProgressBar MAnagement ***

        /// <summary>
        /// Set name of operation being performed.
        /// </summary>
        /// <param name="operationName">Name of operation being performed.</param>
        void CmdSetCurrentOperation(string operationName);
        /// <summary>
        /// Starts time-based progress from an estimated length in seconds.
        /// </summary>
        void CmdInitTaskProgress(int estimatedTaskExecutionTimeSeconds);
        /// <summary>
        /// Starts count-based progress; CmdSetItemsProcessed then moves it forward.
        /// </summary>
        void CmdInitTaskProgressByItemsCount(int itemsCount);
        /// <summary>
        /// Maps count-based progress into part of the bar: from startPercents, spanning
        /// taskLengthPercents.
        /// </summary>
        void CmdInitTaskProgressByItemsCount(int startPercents, int taskLengthPercents, int itemsCount);
        /// <summary>
        /// Number of items done so far, out of the count given at start.
        /// </summary>
        void CmdSetItemsProcessed(int itemsProcessed);
        /// <summary>
        /// Sets progress directly as a percentage.
        /// </summary>
        void CmdChangeProgress(int progressPercents);

        /***To signal to progress bar smth other than progress**/
        void CmdDataReady(string key, object value);
        /// <summary>
        /// Tells listeners which element is being processed now.
        /// </summary>
        void CmdProcessingElementChanged(string key, object value);

        //*** Cancel Management ***

        /// <summary>
        /// Check weather the task has been cancelled.
        /// </summary>
        bool IsCancelled { get; }

        /// <summary>
        /// Signal to wait for cancel of the task.
        /// </summary>
        WaitHandle CancelWaitHandle { get; }

        /// <summary>
        /// Sleeps the task for a period of time if user isn't demanded to cancel. If yes, method returns immideatly.
        /// </summary>
        /// <param name="milleseconds">Time to sleep until task execution is resumed.</param>
        bool SleepOnCancel(int milleseconds);
    }
}
