using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Properties;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Helpers;

namespace EvidenceCenter
{
	/// <summary>
	/// Describes a task in the system.
	/// </summary>
	public abstract class BaseTask : ITask, ICancelable
	{
		/// <summary>
		/// Task unique ID
		/// </summary>
		private readonly Guid guid;

		protected TaskProgressBinder taskProgressBinder;

		private readonly ITaskProgressPresenter progressProvider;

		private DateTime startedAt = TimeHelper.DefaultDateTime;

		private DateTime finishedAt = TimeHelper.DefaultDateTime;

		private ICancelable externalCancelSource;


		/// <summary>
		/// If exceptions are shown to the user or not. Default is false.
		/// </summary>
		protected bool userVisibleExceptions = false;

		/// <summary>
		/// Whether the task has stopped execution (due to failure, success or cancel)
		/// </summary>
		protected bool finished = false;

		protected bool notifyLogMessageAsCustomData;
		/// <summary>
		/// Identifier of the case this task was opened for
		/// </summary>
		private readonly int caseId;

		protected TaskStatus taskStatus;

		public abstract TaskType TaskType { get; }

		protected TaskStatusAccumulator StatusAccumulator = new TaskStatusAccumulator();
		/// <summary>
		/// Set once Run ends so a caller of RequestCancel can wait for the task to stop.
		/// </summary>
		private readonly ManualResetEvent taskIsCanceled = new ManualResetEvent(false);


		/// <summary>
		/// start or resume the task processing.
		/// </summary>
		protected abstract void RunTask();


		public abstract string TaskName { get; }

		public DateTime StartedAt { get { return startedAt; } }

		public DateTime FinishedAt { get { return finishedAt; } }


		/// <summary>
		/// Occurs when task started handling
		/// </summary>
		public event OnTaskStarted TaskStarted;

		/// <summary>
		/// Occurs when task stopped handling (successfully, fail or canceled)
		/// </summary>
		public event OnTaskCompleted TaskCompleted;

		/// <summary>
		/// Logger the task writes its output to.
		/// </summary>
		public ITaskLogger TaskLogger { get; protected set; }

		protected BaseTask(ITaskProgressPresenter progressProvider, TaskState parentTaskState = null)
		{
			guid = Guid.NewGuid();
			// Every task starts Pending; Run moves it to Active unless it was canceled first.
			TaskStatus = TaskStatus.Pending;

			this.progressProvider = progressProvider;
			// The case is captured at construction, so TaskState reports that case even if the
			// current case changes later.
			caseId = TaskManager.Instance.CurrentCaseIdSafe;
			ParentTaskState = parentTaskState;
			if (parentTaskState != null)
				ParentTask = parentTaskState.Task;
		}

		protected BaseTask(ITaskProgressPresenter progressProvider, ITaskLogger taskLogger, TaskState parentTaskState = null)
			: this(progressProvider, parentTaskState)
		{
			TaskLogger = taskLogger;
		}

		/// <summary>
		/// Must be called before Run, because Run and the failure path use taskProgressBinder.
		/// </summary>
		public void Schedule()
		{
			taskProgressBinder = new TaskProgressBinder(progressProvider, this);

			progressProvider.UpdateProgress(new TaskInformation(this));
		}

		protected ICancelable ExternalCancelSource
		{
			set
			{
				externalCancelSource = value;
			}
		}

		/// <summary>
		/// Returns if task is finished.
		/// </summary>
		public bool IsFinished()
		{
			// A canceled task counts as finished even while Run is still unwinding.
			return finished || taskStatus == TaskStatus.Canceled;
		}

		/// <summary>
		/// Task status
		/// </summary>
		public virtual TaskStatus TaskStatus
		{
			get { return taskStatus; }
			protected set { taskStatus = value; }
		}

		private void FireTaskStarted()
		{
			if (TaskStarted != null)
				TaskStarted();
		}

		private void FireTaskCompleted(ITask task)
		{
			if (TaskCompleted != null)
				TaskCompleted(task);
		}

		/// <summary>
		/// Starts the task
		/// </summary>
		public void Run()
		{
			try
			{
				startedAt = DateTime.Now;
				// The logger is created before the cancel check so even a task canceled while
				// pending gets a log entry.
				InitTaskLogger();
				TaskLogger.StartTask(this);

				// Canceled before starting: only the finally block runs, so completion events
				// still fire.
				if (TaskStatus == TaskStatus.Canceled)
					return;

				// Re-arms the event in case this task was run before.
				taskIsCanceled.Reset();
				finished = false;

				if( Program.ProtectionHelper != null )
					Program.ProtectionHelper.Start( Program.MessageBoxParentWindow );
				FireTaskStarted();
				TaskStatus = TaskStatus.Active;

				if (ParentTaskState != null && ParentTaskState.Task != null)
					ParentTaskState.Task.ChildTaskStarted(this);


				taskProgressBinder.FireProgress(Terms.StartingUp, 0);

				StatusAccumulator.Reset();
				// A crash inside RunTask is logged and recorded in the accumulator instead of
				// leaving Run.
				ExceptionHelper.SafeLoggedHandler(
					RunTask,
					() => StatusAccumulator.FailureOccurred() // if we crashed this is the "failure" code we gotta accumulate
				);

				// RunTask must leave a terminal status; Active or Pending here is treated as an
				// error.
				switch (TaskStatus)
				{
					case TaskStatus.Succesful:
						TaskLogger.LogMessage(Terms.TaskIsFinishedSuccessfully);
						break;
					case TaskStatus.Canceled:
						TaskLogger.LogMessage(Terms.TaskIsCanceled);
						break;
					case TaskStatus.Failed:
						TaskLogger.LogMessage(Terms.TaskIsFailedToComplete);
						break;
					case TaskStatus.FinishedWithErrors:
						TaskLogger.LogMessage(Terms.TaskIsFinishedWithErrors);
						break;
					default:
						TaskLogger.LogMessage(Terms.InvalidTaskStatus0, TaskStatus);
						throw new InvalidOperationException(string.Format(Terms.InvalidTaskStatus0, TaskStatus));

				}
			}
			catch (CancelRequestedException)
			{
				TaskLogger.LogMessage(Terms.TaskIsCanceled);
				Trace.WriteLine(String.Format("Caught cancel exception for task {0}", TaskName));
			}
			catch (ThreadAbortException)
			{
				// Keeps Canceled when the abort came from a cancel; any other abort counts as
				// failure.
				TaskStatus = (taskStatus == TaskStatus.Canceled) ? TaskStatus.Canceled : TaskStatus.Failed;
			}
			catch (Exception e)
			{
				TaskStatus = TaskStatus.Failed;

				TaskLogger.LogMessage(Terms.TheFollowingErrorOccured);
				TaskLogger.LogMessage(e.ToString());
				TaskLogger.LogMessage(Terms.TaskIsFailedToComplete);

				// Built with the log file and progress percent so the failure can be reported.
				new RecoverableException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Task {0} failed to complete at {1}%\n", TaskName, taskProgressBinder.LastProgress), TaskLogger.LogFile, e)
				{ VisibleToTheUser = userVisibleExceptions };
			}
			finally
			{
				if (TaskLogger != null)
					TaskLogger.Flush();

				finishedAt = DateTime.Now;
				taskIsCanceled.Set();
				FireTaskCompleted(this);
				finished = true;

				var parent = ParentTaskState != null ? ParentTaskState.Task : null;
				if (parent != null)
				{
					parent.ChildTaskCompleted(this);
				}
			}
		}

		private void InitTaskLogger()
		{
			if (TaskLogger == null)
				TaskLogger = new TaskLogger(this);
		}

		public virtual string TaskInformation
		{
			get { return string.Empty; }
		}


		/// <summary>
		/// Called for a running task when Cancel button is pressed.
		/// </summary>
		/// <returns></returns>
		virtual public ManualResetEvent RequestCancel()
		{
			// Returns the wait handle only when the task was Active; a pending or finished task
			// has nothing to wait for.
			var prevStatus = TaskStatus;
			Trace.WriteLine(string.Format("Cancel requested for task {0} in state {1}", TaskName, prevStatus));
			TaskStatus = TaskStatus.Canceled;
			return prevStatus != TaskStatus.Active ? null : taskIsCanceled;
		}

		/// <summary>
		/// Long running work should call this often; it throws CancelRequestedException, which Run
		/// catches, once cancel was requested.
		/// </summary>
		public void ProcessCancel()
		{
			if (TaskStatus == TaskStatus.Canceled)
			{
				Trace.WriteLine(string.Format("Cancelling task {0}", TaskName));
				throw new CancelRequestedException();
			}

			if( externalCancelSource != null )
				externalCancelSource.ProcessCancel();
		}

		public int LastProgress
		{
			get
			{
				if (taskProgressBinder != null)
				{
					// Negative progress values are reported as 0.
					if (taskProgressBinder.LastProgress < 0)
						return 0;

					return taskProgressBinder.LastProgress;
				}
				return 0;
			}
		}
		public virtual TaskState TaskState
		{
			get
			{
				return new TaskState(this, taskProgressBinder != null ? taskProgressBinder.LastOperation : null)
				{
					CaseId = caseId
				};
			}
		}


		/// <summary>
		/// Indicates task running consumes CPU.
		/// </summary>
		public virtual bool CpuLimitRequired
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Indicates the task state of the parent task.
		/// </summary>
		public TaskState ParentTaskState { get; private set; }


		/// <summary>
		/// Adds a sub task to the task.
		/// </summary>
		/// <param name="task"></param>
		/// <remarks>
		/// Override this method for the actual implementation;
		/// </remarks>
		public virtual void AddChildTask(ITask task)
		{
		}

		public virtual void ChildTaskStarted(ITask childTask)
		{
		}

		/// <summary>
		/// Marks a child task as completed.
		/// </summary>
		/// <param name="childTask"></param>
		public virtual void ChildTaskCompleted(ITask childTask)
		{
		}
		public virtual bool HasChild(ITask childTask)
		{
			return false;
		}

		public virtual IEnumerable<ITask> ChildTasks
		{
			get
			{
				return Enumerable.Empty<ITask>();
			}
		}


		/// <summary>
		/// Returns true if this task has no parent task.
		/// </summary>
		public virtual bool IsAnalysisSession
		{
			get
			{
				return ParentTaskState == null;
			}
		}

		/// <summary>
		/// Parent task for this task. May be null
		/// </summary>
		public ITask ParentTask
		{
			get;
			private set;
		}


		/// <summary>
		/// Unique ID of this task
		/// </summary>
		public Guid Guid
		{
			get { return guid; }
		}
	}
}
