using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Binds shared progress control and task progress.
    /// </summary>
    public class TaskProgressBinder : ITaskProgress
    {
        /// <summary>
        /// Initializes a new instance of the TaskProgressBinder class.
        /// </summary>
        /// <param name="parentTaskProgressBinder">Binder whose progress control and task are reused.</param>
        protected TaskProgressBinder(TaskProgressBinder parentTaskProgressBinder)
            : this(parentTaskProgressBinder.ProgressPresenter, parentTaskProgressBinder.Task, false)
        {
        }

        /// <summary>
        /// addNewTaskInfo is false for a child binder, which shares the parent's presenter and task
        /// and must not register the task a second time.
        /// </summary>
        private TaskProgressBinder(ITaskProgressPresenter progressProvider, ITask task, bool addNewTaskInfo)
        {
            ProgressPresenter = progressProvider;

            if (addNewTaskInfo)
                ProgressPresenter.AddTask(task);

            ProgressPresenter = progressProvider;
            Task = task;
        }

        /// <summary>
        /// Initializes a new instance of the TaskProgressBinder class.
        /// </summary>
        /// <param name="progressProvider">Shared progress control.</param>
        /// <param name="task">Task.</param>
        public TaskProgressBinder(ITaskProgressPresenter progressProvider, ITask task)
            : this(progressProvider, task, true)
        {
        }
        
        /// <summary>
        /// Shared progress control.
        /// </summary>
        protected ITaskProgressPresenter ProgressPresenter { get; private set; }

        /// <summary>
        /// Task.
        /// </summary>
        protected ITask Task { get; private set; }

        /// <summary>
        /// Fires status changed event to update status.
        /// </summary>
        public void FireProgress()
        {
            // ProcessCancel runs before every report, so a pending cancellation surfaces on the
            // calling thread at the next progress call.
            ProcessCancel();
            lastUpdateTime = DateTime.Now;
            ProgressPresenter.UpdateProgress(new TaskInformation(Task));
        }

        /// <summary>
        /// Fires status changed event to update custom data.
        /// </summary>
        /// <param name="data">Data.</param>
        public void FireCustomData(object data)
        {
            ProcessCancel();
            ProgressPresenter.UpdateCustomData(data);
        }

        public void FireUpdate(IProfile profile)
        {
        }

        private string previousOperation;
        private int previousProgress = -1;
        public int LastProgress
        {
            get { return previousProgress; }
        }
        /// <summary>
        /// Minimum seconds between repeated reports of the same operation; see the throttle in
        /// FireProgress(string, int).
        /// </summary>
        private const int updateInterval = 2; // seconds

        private DateTime lastUpdateTime = DateTime.Now;

        /// <summary>
        /// Fires status changed event to update progress.
        /// </summary>
        /// <param name="operation">Current operation.</param>
        /// <param name="percents">Currently processed percents.</param>
        public void FireProgress(string operation, int percents)
        {
            percents = TransformPercents(percents);
            ProcessCancel();
            // A report is sent when 100 is first reached, when more than 2 s have passed since the
            // last report, or when the operation text changes. Other calls are dropped, so
            // LastProgress can lag behind the latest percents passed in.
            if(percents == 100 && previousProgress != 100 ||
               (DateTime.Now - lastUpdateTime).TotalSeconds > updateInterval ||
               previousOperation == null ||
               !previousOperation.Equals(operation, StringComparison.InvariantCulture))
            {
                lastUpdateTime = DateTime.Now;
                previousProgress = percents;
                previousOperation = operation;
                ProgressPresenter.UpdateProgress(new TaskInformation(Task, operation, percents));
            }
        }
        // WARNING: not thread-safe
        public string LastOperation { get { return previousOperation; } }

        private void ProcessCancel()
        {
            // With a null task there is nothing to cancel; reporting still goes ahead.
            if (Task == null) return;
            Task.ProcessCancel();
        }

        #region Helper methods

        // subclasses may use this method to make progress percentages range from 0 to 100 instead of 0 to 99.
        protected virtual int TransformPercents(int originalPercents)
        {
            return originalPercents;
        }

        #endregion
    }
}
