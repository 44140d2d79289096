using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Threading;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Tasks;
using ExceptionHelper = EvidenceCenter.Helpers.ExceptionHelper;
using LocalizationHelper = EvidenceCenter.Helpers.LocalizationHelper;
using System.Threading;
using System.Collections.Concurrent;
using BaseHelpers;
using Fennetor.Core.Logging;

/// <summary>
/// Class that manages adding/removing tasks.
/// Keeps track of added/running/canceled/completed tasks.
/// </summary>
internal sealed class TaskManager : SingletonBase<TaskManager>, ITaskManager
{
	private const int noCaseId = 0;
	/// <summary>
	/// Never throws: any failure reading the current case yields 0, the same id used when no case
	/// is open.
	/// </summary>
	internal int CurrentCaseIdSafe
	{
		get
		{
			try
			{
				ICase currentCase = ApplicationEnvironment.CurrentCase;

				return currentCase != null ? currentCase.Id : noCaseId;
			}
			catch
			{
				return noCaseId;
			}
		}
	}

	private readonly Thread enqueueThread;
	private ManualResetEvent cancellAllInProgress = new ManualResetEvent(false);

	private ConcurrentDictionary<int, CaseTaskPool> caseTaskPool = new ConcurrentDictionary<int, CaseTaskPool>();
	private ConcurrentDictionary<ITask, int> taskCaseIds = new ConcurrentDictionary<ITask, int>();

	public TaskManager()
	{
		this.enqueueThread = CreateThread(EnqueueTask, "TaskManager.EnqueTask");
		this.enqueueThread.Start();
	}

	/// <summary>
	/// Constructs the singleton.
	/// </summary>
	protected override void FinalConstruct()
	{

	}

	private void EnqueueTask(ITask task)
	{
		// A case id above zero carried in the task state wins over the current case; otherwise the
		// task joins the current case, or case 0 when no case is open.
		int caseId = GetCaseIdForTask(task);
		taskCaseIds[task] = caseId;
		// GetOrAdd creates the pool for a case on first use; ClearFinishedTasks removes it again.
		CaseTaskPool pool = caseTaskPool.GetOrAdd(caseId, id => new CaseTaskPool(id, Logger));
		// Schedule is called before the task is visible in the pool, so the dispatcher never sees
		// an unscheduled task.
		task.Schedule();
		pool.EnqueueTask(task);
	}

	private static ITaskLogger Logger
	{
		get
		{
			return Program.GlobalLog;
		}
	}

	private static void TraceMessageSafe(string msgFormat, params object[] obj)
	{
		ITaskLogger logger = Logger;
		if (logger == null)
			return;

		logger.Trace(msgFormat, obj);
	}

	private static void LogErrorSafe(string msgFormat, params object[] obj)
	{
		ITaskLogger logger = Logger;
		if (logger == null)
			return;
		
		logger.LogError(msgFormat, obj);
	}

	private static void LogErrorSafe(string msgFormat, Exception e, params object[] obj)
	{
		ITaskLogger logger = Logger;
		if (logger == null)
			return;

		logger.LogError(msgFormat, e, obj);
	}

	private static void TraceMessage(string message)
	{
		TraceMessageSafe(message);
		System.Diagnostics.Trace.WriteLine("TaskManager: " + message);
	}

	private static void TraceThreadStart(string currentThreadName, string newThreadName)
	{
		if (String.IsNullOrEmpty(currentThreadName))
			currentThreadName = "MainThread";

		TraceMessage(String.Format("Thread '{0}' started from thread '{1}'", newThreadName, currentThreadName));
	}

	/// <summary>
	/// Runs the code with no exceptions
	/// </summary>
	/// <param name="worker">Code to invoke</param>
	/// <param name="name">Name of the thread</param>
	public static void SafeWorker(Action worker, string name)
	{
		try
		{
			worker();
		}
		catch (ThreadAbortException) when (Environment.HasShutdownStarted)
		{
			// Mono aborts background threads when the process exits; that is no error.
		}
		catch (Exception e)
		{
			try
			{
				ReportThreadException(e, name);
			}
			catch (RecoverableException)
			{
				// Already logged. SafeWorker is the root of its thread, where a rethrow would end
				// the whole process.
			}
		}
	}

	private static void ReportThreadException(Exception e, string name)
	{
		e = ExceptionHelper.UnpackTargetInvocationException(e);

		LogErrorSafe("Exception in thread {0}", e, name);

		RecoverableException recoverable = e as RecoverableException;
		// Exceptions are always logged, but only rethrown when they are not recoverable or are
		// marked visible to the user; SafeWorker stops the rethrow at the thread's root.
		if (recoverable == null || recoverable.VisibleToTheUser)
			throw new RecoverableException(String.Format("Error occurred in thread {0}.", name), e);
	}

	private static Thread CreateThread(Action worker, string name)
	{
		string currentThreadName = Thread.CurrentThread.Name;
		// Captures the creator's thread name now, because the trace runs on the new thread where
		// Thread.CurrentThread differs.
		return new Thread(() => SafeWorker(() =>
		{
			EvidenceCenter.Base.Helpers.ThreadHelper.ThreadWorkerWithAffinity(() =>
			{
				TraceThreadStart(currentThreadName, name);
				LocalizationHelper.SetThreadCulture();
				worker();
			});
		}, name)) { IsBackground = true, Name = name };
	}

	/// <summary>
	/// Executes a task in the background thread.
	/// </summary>
	public void QueueUserTaskItem(Action<Object> worker, string name)
	{
		TaskManager.QueueUserWorkItem(worker, name);
	}

	/// <summary>
	/// Executes a task in the background thread.
	/// </summary>
	public static void QueueUserWorkItem(Action<Object> worker, string name)
	{
		QueueUserWorkItem(worker, null, name, ThreadPriority.Normal);
	}
	/// <summary>
	/// Executes a task in the background thread.
	/// </summary>
	public static void QueueUserWorkItem(Action<Object> worker, Object state, string name, ThreadPriority priority = ThreadPriority.Normal)
	{
		Thread thread = CreateThread(() => worker(state), name);
		thread.Priority = priority;
		thread.Start();
	}

	private void EnqueueTask()
	{
		// Single dispatcher loop for the life of the process: it only starts tasks of the current
		// case, so tasks queued under another case id wait until that case becomes current again.
		while (true)
		{
			// While a cancel-all is running, nothing new is started, so tasks being cancelled are
			// not picked up and launched in the meantime.
			if (cancellAllInProgress.WaitOne(0))
			{
				System.Threading.Thread.Sleep(100);
				continue;
			}

			CaseTaskPool caseTasks;
			if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
			{
				System.Threading.Thread.Sleep(100);
				continue;
			}

			ITask task = caseTasks.GetNextTask();
			if (task == null)
			{
				System.Threading.Thread.Sleep(100);
				continue;
			}

			// A task that finished before it was dequeued is routed through CancelTask, which sees
			// it finished and marks it finished in its pool instead of running it.
			if (task.IsFinished())
			{
				TraceMessageSafe("Task {0} is already in finished state", task.TaskName);
				CancelTask(task);
				continue;
			}

			// Children of a cancelled parent are cancelled rather than started; only the direct
			// parent is checked, not further ancestors.
			if (task.ParentTaskState != null && task.ParentTaskState.Task != null && task.ParentTaskState.Task.TaskStatus == TaskStatus.Cancelled)
			{
				TraceMessageSafe("Task {0} is cancelled because parent {1} is cancelled", task.TaskName, task.ParentTaskState.Task.TaskName);
				CancelTask(task);
				continue;
			}
			
			TraceMessageSafe("Task {0} is dequeued to start", task.TaskName);
			TraceMessageSafe("Task {0} is dequeued to start, parent: {1}, parent is not cancelled", task.TaskName, task.ParentTaskState != null && task.ParentTaskState.Task != null ? task.ParentTaskState.Task.TaskName : "null");
			// Subscribe before the thread starts so a task that completes immediately still
			// reaches OnTaskCompleted.
			task.TaskCompleted += OnTaskCompleted;
			Thread newThread = CreateThread(task.Run, task.TaskName + ".Run");
			newThread.Start();
			// The task is recorded as executing only after its thread has started, so a very short
			// task may complete before MarkAsStarted runs.
			caseTasks.MarkAsStarted(task, newThread);
		}
	}

	/// <summary>
	/// Gets all the tasks managed by this manager.
	/// </summary>
	public IList<ITask> AllTasks
	{
		get
		{
			CaseTaskPool caseTasks;
			if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
				return new List<ITask>();

			// Pending tasks come first, then finished ones; each call builds a new snapshot list.
			return AllPendingTasks.Concat(caseTasks.FinishedTasks.Values).ToList();
		}
	}

	private IList<ITask> AllPendingTasks
	{
		get
		{
			CaseTaskPool caseTasks;
			if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
				return new List<ITask>();

			return caseTasks.AllPendingTasks.ToList();
		}
	}

	/// <summary>
	/// Gets currently executing Analysis Sessions' tasks.
	/// </summary>
	public IList<ITask> ExecutingSessionTasks
	{
		get
		{
			CaseTaskPool caseTasks;
			if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
				return new List<ITask>();

			return caseTasks.ExecutingTasks.Where(
				(context) => context.Value.Task.IsAnalysisSession).Select(
				(context) => context.Value.Task).ToList();
		}
	}

	/// <summary>
	/// Gets whether there are these kind of tasks in the list of tasks running atm
	/// </summary>
	public bool HasUnfinishedTask(Predicate<ITask> taskPredicate)
	{
		CaseTaskPool caseTasks;
		if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
			return false;

		//check in the executing tasks and in the queue of pending tasks
		return caseTasks.ExecutingTasks.Any(pair => taskPredicate(pair.Value.Task)) || caseTasks.AllPendingTasks.Any(task => taskPredicate(task));
	}

	/// <summary>
	/// Gets finished with error Analysis Sessions' tasks.
	/// </summary>
	public IList<ITask> FinishedWithErrorsSessionTask
	{
		get
		{
			CaseTaskPool caseTasks;
			if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
				return new List<ITask>();
			return caseTasks.FinishedWithErrorsSessionTasks.Values.ToList();
		}
	}

	private int GetCaseIdForTask(ITask task)
	{
		// A task keeps the case it was added for, even after the current case changes.
		int addedForCaseId;
		if (taskCaseIds.TryGetValue(task, out addedForCaseId))
			return addedForCaseId;
		int caseId = SingletonBase<TaskManager>.Instance.CurrentCaseIdSafe;

		if (task.TaskState != null && task.TaskState.CaseId > 0)
			caseId = task.TaskState.CaseId;

		return caseId;
	}

	private void OnTaskCompleted(ITask task)
	{
		if (task == null)
			return;

		TraceMessageSafe("Task {0} is completed", task.TaskName);
		task.TaskCompleted -= OnTaskCompleted;

		CaseTaskPool caseTasks;
		if (!caseTaskPool.TryGetValue(GetCaseIdForTask(task), out caseTasks))
			return;

		caseTasks.MarkAsFinished(task);
	}

	private static void CancelTaskNoLock(TaskExecutionContext context, Int32 cancelationTimeoutMs)
	{
		if (context == null)
			return;

		ITask task = context.Task;

		// A null event means the task gives no cancellation handle, so no watchdog is started.
		ManualResetEvent cancel = task.RequestCancel();
		if (cancel == null)
			return;

		// Adding extra thread to wait for thread cancel
		QueueUserWorkItem((object taskToWaitCancelObj) =>
		{
			if(cancel.WaitOne(cancelationTimeoutMs))
				return;

			try
			{
				Thread contextThread = context.Thread;
				if(contextThread != null)
					contextThread.Abort();
			}
			catch { }
			finally
			{
				// Runs whether or not Abort succeeded or threw, so the task always leaves the
				// executing set.
				SingletonBase<TaskManager>.Instance.OnTaskCompleted((ITask)taskToWaitCancelObj);
			}
		}, task, "Task killer thread", ThreadPriority.Normal);
	}

	/// <summary>
	/// Cancel the task
	/// </summary>
	/// <param name="task">Task to cancel</param>
	/// <param name="cancelationTimeoutMs">Maximum amount of time [ms] allowed for the task to cancel</param>
	public static void CancelTask(ITask task, Int32 cancelationTimeoutMs = 10000)
	{
		CaseTaskPool caseTasks;
		// Tasks whose case has no pool (for example after ClearFinishedTasks) are ignored.
		if (!SingletonBase<TaskManager>.Instance.caseTaskPool.TryGetValue(SingletonBase<TaskManager>.Instance.GetCaseIdForTask(task), out caseTasks))
			return;

		if (task.IsFinished())
		{
			SingletonBase<TaskManager>.Instance.OnTaskCompleted(task);
			return;
		}

		TaskExecutionContext context;
		// Not executing means it is still queued: request cancel and mark it finished at once so
		// the dispatcher does not start it.
		if (!caseTasks.ExecutingTasks.TryGetValue(task.Guid, out context))
		{
			task.RequestCancel();
			SingletonBase<TaskManager>.Instance.OnTaskCompleted(task);
			return;
		}

		CancelTaskNoLock(context, cancelationTimeoutMs);
	}

	public void AddTask(ITask task)
	{
		EnqueueTask(task);
	}

	public void AddTask(IEnumerable<ITask> tasks)
	{
		// A copy is taken so the caller's collection may change while tasks are added.
		foreach (ITask task in tasks.ToList())
		{
			AddTask(task);
		}
	}

	/// <summary>
	/// Gets whether tasks are canceling or waiting for execution
	/// </summary>
	/// <returns>If tasks are waiting to be canceled</returns>
	public bool HasUnfinishedTasks()
	{
		CaseTaskPool caseTasks;
		if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
			return false;

		return caseTasks.HasPendingTasks;
	}

	/// <summary>
	/// Cancel the task list
	/// </summary>
	/// <param name="tasks">Task list to cancel</param>
	/// <param name="cancelationTimeoutMs">Maximum amount of time [ms] allowed for the task to cancel</param>
	public static void CancelTasksAsync(IList<ITask> tasks, Int32 cancelationTimeoutMs = 10000)
	{
		if (tasks == null || !tasks.Any())
			return;

		QueueUserWorkItem((state) =>
		{
			tasks.ForEach((task) => CancelTask(task, cancelationTimeoutMs));
		}, "TaskManagerView.CancelTasks");
	}

	/// <summary>
	/// Cancel all tasks in background
	/// </summary>
	public void CancelAllTasks()
	{
		CaseTaskPool caseTasks;
		if (!caseTaskPool.TryGetValue(CurrentCaseIdSafe, out caseTasks))
			return;

		QueueUserWorkItem(state =>
		{
			try
			{
				cancellAllInProgress.Set();
				// Only pending tasks of the current case are cancelled; the case is captured when
				// CancelAllTasks is called, not when the worker runs.
				caseTasks.AllPendingTasks.ForEach(task => CancelTask(task));
			}
			finally
			{
				// Reset in finally so the dispatcher resumes even if a cancel throws.
				cancellAllInProgress.Reset();
			}
		}, "TaskManagerView.CancelAllTasks");
	}

	/// <summary>
	/// Removes the tasks registered for the current case
	/// </summary>
	public void ClearFinishedTasks()
	{
		int caseId = CurrentCaseIdSafe;
		CaseTaskPool caseTasks;
		// Removes the whole pool for the case, including pending and executing entries, not only
		// finished ones.
		if (!caseTaskPool.TryRemove(caseId, out caseTasks))
		{
			TraceMessageSafe("No tasks registered for the CaseId: {0}", caseId);
		}

		foreach (KeyValuePair<ITask, int> pair in taskCaseIds.Where(p => p.Value == caseId).ToList())
		{
			int removedCaseId;
			taskCaseIds.TryRemove(pair.Key, out removedCaseId);
		}
	}
}
