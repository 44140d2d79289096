/*
 * Holds one case's tasks. Queued tasks wait in a queue per priority, TaskExecutionPlanner picks
 * the next one from those queues, and the executing and finished dictionaries track each task by
 * GUID. The planner's limits count ExecutingTasks, so a task taken by GetNextTask only counts
 * toward them once MarkAsStarted adds it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.Downloader;

namespace EvidenceCenter.Tasks
{
	internal sealed class CaseTaskPool
	{
		private IBasicLogger logger;
		private int caseId;
		private TaskExecutionPlanner planner;
		public ConcurrentDictionary<Guid, TaskExecutionContext> ExecutingTasks = new ConcurrentDictionary<Guid, TaskExecutionContext>();
		public ConcurrentDictionary<Guid, ITask> FinishedTasks = new ConcurrentDictionary<Guid, ITask>();
		public ConcurrentDictionary<Guid, ITask> FinishedWithErrorsSessionTasks = new ConcurrentDictionary<Guid, ITask>();
		public ConcurrentDictionary<ThreadPriority, ConcurrentQueue<ITask>> TaskPool = new ConcurrentDictionary<ThreadPriority, ConcurrentQueue<ITask>>();

		public CaseTaskPool(int caseId, IBasicLogger logger)
		{
			this.caseId = caseId;
			this.logger = logger;
			planner = new TaskExecutionPlanner(this, logger);
		}

		public ITask GetNextTask()
		{
			ITask task;
			if (!planner.ScheduleNextTask(out task))
			{
				logger.Trace("No task to run registered");
				return null;
			}

			return task;
		}

		public void EnqueueTask(ITask task)
		{
			// Servicing tasks get Normal, cloud download and imaging tasks Highest, analysis
			// sessions AboveNormal, and everything else BelowNormal; the planner tries Normal
			// last.
			var priority = ThreadPriority.BelowNormal;
			if (task.TaskType == TaskType.Servicing)
				priority = ThreadPriority.Normal;
			else if (task is CloudDownloadTask || task is CreateDiskImageTask || task is CreateMobileDeviceImageTask)
				priority = ThreadPriority.Highest;
			else if (task.IsAnalysisSession)
				priority = ThreadPriority.AboveNormal;

			var pool =
				TaskPool.GetOrAdd(priority, p => new ConcurrentQueue<ITask>());
			pool.Enqueue(task);
		}

		public void MarkAsStarted(ITask nextTask, Thread executingThread)
		{
			// On a duplicate GUID the existing entry is kept and only a trace is written.
			if (
				ExecutingTasks.TryAdd(nextTask.Guid, new TaskExecutionContext {Thread = executingThread, Task = nextTask}))
				return;
			logger.Trace("Task with the same GUID is already registered: {0} - {1}", nextTask.Guid, executingThread.Name);
		}

		public void MarkAsFinished(ITask task)
		{
			TaskExecutionContext context;
			ExecutingTasks.TryRemove(task.Guid, out context);
			FinishedTasks.TryAdd(task.Guid, task);
			// Analysis sessions that end in FinishedWithErrors or Failure are also kept in
			// FinishedWithErrorsSessionTasks.
			if (!task.IsAnalysisSession ||
			    (task.TaskStatus != TaskStatus.FinishedWithErrors && task.TaskStatus != TaskStatus.Failure))
				return;
			FinishedWithErrorsSessionTasks.TryAdd(task.Guid, task);
		}

		public bool HasPendingTasks
		{
			get { return AllPendingTasks.Any(); }
		}

		public IEnumerable<ITask> AllPendingTasks
		{
			// Yields executing tasks first, then queued ones, lazily, so HasPendingTasks stops at
			// the first task it finds.
			get
			{
				foreach (var executingTask in ExecutingTasks)
					yield return executingTask.Value.Task;
				foreach (var task in TaskPool.SelectMany(priorityPool => priorityPool.Value))
					yield return task;
			}
		}
	}
}
