/*
 * Wraps a TaskWorker delegate with a name and start parameter and runs it through the TaskManager
 * singleton, which executes it on its own thread and calls FireTaskCompleted when the worker
 * finishes. FireTaskCompleted stores the result, signals the wait handle and then raises
 * Completed, so WaitCompleted, Execute and Completed handlers all see the same completion. Cancel
 * only notifies Cancelled subscribers; TerminateAndWait adds a thread abort on top of it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Threading.Tasks;

namespace BaseHelpers
{
    public class Task
    {
        /// <summary>
        /// Set only by FireTaskCompleted; WaitCompleted returns it once the handle is signalled.
        /// </summary>
        TaskResult _result;
       
        public event EventHandler<TaskCompletedArgs> Completed;
        public event EventHandler<TaskCompletedArgs> Cancelled;

        public object StartParam { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Leaves Worker null; the virtual Worker property lets a subclass supply it.
        /// </summary>
        protected Task(string name)
            : this(null, name, null)
        {
        }

        ManualResetEvent _completedWaitHandle = new ManualResetEvent(false);

        public Task(TaskWorker worker, string name, object startParam)
        {
            Name = name;
            Worker = worker;
            StartParam = startParam;
        }


        public WaitHandle CompletedWaitHandle
        {
            get { return _completedWaitHandle; }
        }

        public TaskResult WaitCompleted()
        {
            CompletedWaitHandle.WaitOne();
            return _result;
        }

        public void Start()
        {
            // Starts the task as registered, so the manager tracks it and raises its TaskStarted,
            // progress and TaskCompleted events for it.
            TaskManager.Instance.StartTask(this, true);
        }

        public TaskCompletedArgs Execute()
        {
            var completed = new ManualResetEvent(false);
            TaskCompletedArgs result = null;
            // The handler is attached before Start so that a fast completion cannot be missed; it
            // stays attached afterwards.
            Completed += (sender, completedArgs) =>
                             {
                                 result = completedArgs;
                                 completed.Set(); // unblock completed
                             };
            Start();
            completed.WaitOne();
            return result;
        }

        public void Cancel()
        {
            if (Cancelled != null)
            {
                Cancelled(this, new TaskCompletedArgs(null, this));
            }
        }

        virtual internal TaskWorker Worker { get; set; }

        internal Action<object> SafeWorker { get; set; }

        public Thread Thread { get; set; }

        internal void FireTaskCompleted(object taskResultValue, TaskState taskState, IEnumerable<Exception> errors)
        {
            _result = new TaskResult(taskState, taskResultValue, errors, this);
            // The handle is set before Completed runs, so waiters may resume while handlers are
            // still executing.
            _completedWaitHandle.Set();

            if (Completed == null) return;
            // Exceptions from handlers go to SafeLoggedHandler with an empty error callback and do
            // not reach the worker thread.
            BaseExceptionHelper.SafeLoggedHandler(
                () => Completed(this, new TaskCompletedArgs(_result, this)),
                completedHandlerEx => { });
        }


        /// <summary>
        /// Returns at once if already completed; otherwise raises Cancelled, then aborts the worker
        /// thread and waits for it up to joinTimeout milliseconds.
        /// </summary>
        public void TerminateAndWait(int joinTimeout)
        {
            if (_completedWaitHandle.WaitOne(0))
            {
                return; // completed
            }
            Cancel();

            if (Thread != null)
            {
                BaseExceptionHelper.SafeLoggedHandler(() =>
                    {
                        Thread.Abort();
                        Thread.Join(joinTimeout);
                    });
            }
        }
    }
}
