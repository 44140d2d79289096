/*
 * Singleton that runs each task on a new background thread of below-normal priority and reports
 * its lifecycle. StartTask wraps the worker so that the start notification, the worker call
 * through a TaskStateAccumulator, and completion all happen on that thread, and any exception
 * becomes a Fault completion. Only registered tasks, those started through Task.Start, enter the
 * running list under a lock and raise the manager's TaskStarted, TaskProgressChanged and
 * TaskCompleted events. QueueUserWorkItem and DelayedExecute run tasks unregistered, which report
 * only through their own Completed event.
 */
using System;
using System.Collections.Generic;

using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Threading.Tasks;

namespace BaseHelpers
{
    [Obsolete("Use ApplicationEnvironment.TaskManager instead")]
    public class TaskManager : SingletonBase<TaskManager>
    {
        public event EventHandler<TaskStartedArgs> TaskStarted;
        public event EventHandler<TaskCompletedArgs> TaskCompleted;
        public event EventHandler<TaskProgressChangedArgs> TaskProgressChanged;

        /// <summary>
        /// Holds registered tasks between their start and completion; every change happens under
        /// _runningTasksSync.
        /// </summary>
        private List<Task> _runningTasks = new List<Task>();
        private object _runningTasksSync = new object();


        protected override void FinalConstruct()
        {
        }

        /// <summary>
        /// Counts registered tasks only; queued work items never enter the list.
        /// </summary>
        public bool HasRunningTasks
        {
            get
            {
                return _runningTasks.Count > 0;
            }
        }

        /// <summary>
        /// The handler is adapted to receive just the TaskResult. With autoStart false the caller
        /// must call Start later, which runs the task as a registered one.
        /// </summary>
        public Task AddTask(TaskWorker taskWorker, string taskName, Action<TaskResult> completedHandler, bool autoStart, object startParam = null)
        {
            var task = new Task(taskWorker, taskName, startParam);
            if (completedHandler != null)
            {
                task.Completed += (sender, args) => completedHandler(args.Result);
            }

            if (autoStart)
            {
                task.Start();
            }
            return task;
        }

        /// <summary>
        /// The delay is spent sleeping on the task's own thread, not the caller's, and the action
        /// runs as an unregistered task.
        /// </summary>
        public void DelayedExecute(int delayMs, Action act)
        {
            QueueUserWorkItem(taskController =>
                                  {
                                      Thread.Sleep(delayMs);
                                      act();
                                  },
                              "delayed action");
        }

        public Task QueueUserWorkItem(
            Action<ITaskController> worker, string workerName, object startParam = null,
            EventHandler<TaskCompletedArgs> completedHandler = null)
        {
            // The wrapper sets the thread culture before the worker runs and returns null as the
            // task result.
            var task = new Task(
                new TaskWorker(taskController =>
                                   {
                                       ApplicationEnvironment.SetThreadCulture();
                                       worker(taskController);
                                       return null;
                                   }), workerName, startParam);
            // Subscribed before StartTask so that a completion on the new thread cannot be missed.
            if (completedHandler != null)
            {
                task.Completed += completedHandler;
            }


            StartTask(task, false);
            return task;
        }

        private void StartWorker(Task task, object state = null)
        {
            // Background threads do not keep the process alive. The thread is stored on the task
            // before it starts, so TerminateAndWait can abort it.
            var thread = new Thread(task.SafeWorker.Invoke)
                             {
                                 Name = task.Name,
                                 IsBackground = true,
                                 Priority = ThreadPriority.BelowNormal
                             };
            task.Thread = thread;
            thread.Start(state);
        }

        public void StartTask(Task task, bool registerTask = true)
        {
            // Everything in this delegate runs on the worker thread, in this order: the start
            // notification, then the worker with a fresh TaskStateAccumulator whose completed
            // state and errors are read before it is disposed, then the completion notification.
            Action<object> safeWorker = state => BaseExceptionHelper.SafeLoggedHandler(
                () =>
                    {
                        FireTaskStarted(task, registerTask);
                        object taskResultValue;
                        TaskState taskState;
                        IEnumerable<Exception> errors;
                        using (var taskController = new TaskStateAccumulator())
                        {
                            taskController.CmdInit(task);

                            if (registerTask)
                            {
                                // Progress from the worker is forwarded only for registered tasks.
                                taskController.ProgressChanged +=
                                    (sender, args) => FireTaskProgress(task, args);
                            }

                            taskResultValue = task.Worker(taskController);
                            taskState = taskController.CompletedState;
                            errors = taskController.Errors;
                        }
                        FireTaskCompleted(task, taskResultValue, taskState, errors, registerTask);
                    },
                ex =>
                    {
                        // Fault path: completes the task with the exception as its only error and
                        // returns the exception paired with the task name to SafeLoggedHandler.
                        FireTaskCompleted(task, ex, registerTask);
                        return new Pair<Exception, string>(ex, task.Name);
                    });
            // SafeWorker must be set before StartWorker, which builds the thread from it.
            task.SafeWorker = safeWorker;
            StartWorker(task);

        }

        /// <summary>
        /// Copies the progress fields into TaskProgressChangedArgs that also carry the task.
        /// </summary>
        private void FireTaskProgress(Task task, ProgressChangedArgs args)
        {
            if (TaskProgressChanged == null) return;
            ApplicationEnvironment.GlobalLog.SafeLoggedHandler(
                () =>
                TaskProgressChanged(this,
                                    new TaskProgressChangedArgs(task, args.ChangeType, args.PercentsCompleted,
                                                                args.OperationDisplayName, args.Key, args.Data))
                );
        }

        /// <summary>
        /// Unregistered tasks skip all of this. A registered task is added to the running list,
        /// then TaskStarted fires, then a Begin progress event at 0 percent with the task name as
        /// its display name.
        /// </summary>
        private void FireTaskStarted(Task task, bool registerTask)
        {
            if (registerTask)
            {
                // add only registered (user) tasks
                lock (_runningTasksSync)
                {
                    _runningTasks.Add(task);
                }

                if (TaskStarted != null)
                {
                    ApplicationEnvironment.GlobalLog.SafeLoggedHandler(
                        () => TaskStarted(this, new TaskStartedArgs(task))
                        );  
                }
                FireTaskProgress(task, new ProgressChangedArgs(
                    ProgressChangeStateType.Begin,
                    0,
                    task.Name));
            }        
        }

        private void FireTaskCompleted(Task task, Exception ex, bool registerTask)
        {
            // A fault carries no result value and a single error.
            FireTaskCompleted(task, null, TaskState.Fault, new[] { ex }, registerTask);
        }

        /// <summary>
        /// Removal from the list and the Done progress come first. Then the task's own Completed
        /// event fires, then the manager's TaskCompleted with a new TaskResult built from the same
        /// values.
        /// </summary>
        private void FireTaskCompleted(Task task, object taskResultValue, TaskState taskState, IEnumerable<Exception> errors, bool registerTask)
        {
            if (registerTask)
            {
                lock (_runningTasksSync)
                {
                    _runningTasks.Remove(task);
                }
                FireTaskProgress(task, new ProgressChangedArgs(
                    ProgressChangeStateType.Done,
                    0,
                    task.Name));
            }

            BaseExceptionHelper.SafeLoggedHandler(() =>
                {
                    task.FireTaskCompleted(taskResultValue, taskState, errors);

                    if (registerTask)
                    {
                        if (TaskCompleted != null)
                            TaskCompleted(this,
                                          new TaskCompletedArgs(new TaskResult(taskState, taskResultValue, errors, task),
                                                                task));
                    }
                },
                                                                completedHandlerEx => { });
        }
    }
}
