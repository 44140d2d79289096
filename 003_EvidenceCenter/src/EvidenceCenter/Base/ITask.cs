using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Task run by the task manager: it has a status and progress, may have a parent and children,
	/// and can be cancelled.
	/// </summary>
	public interface ITask : ICancelable
	{
		/// <summary>
		/// Unique ID of this task.
		/// </summary>
		Guid Guid { get; }

		string TaskName { get; }

		TaskType TaskType { get; }

		TaskStatus TaskStatus { get; }

		/// <summary>
		/// Returns true if this task has no parent task.
		/// </summary>
		bool IsAnalysisSession { get; }

		/// <summary>
		/// Indicates task running consumes CPU.
		/// </summary>
		bool CpuLimitRequired { get; }

		int LastProgress { get; }

		/// <summary>
		/// Text written into the task log header.
		/// </summary>
		string TaskInformation { get; }

		DateTime StartedAt { get; }

		DateTime FinishedAt { get; }

		/// <summary>
		/// Snapshot of the task in serializable format.
		/// </summary>
		TaskState TaskState { get; }

		/// <summary>
		/// Task state of the parent task; null for a task without parent.
		/// </summary>
		TaskState ParentTaskState { get; }

		/// <summary>
		/// Parent task for this task. May be null.
		/// </summary>
		ITask ParentTask { get; }

		IEnumerable<ITask> ChildTasks { get; }

		event OnTaskStarted TaskStarted;

		event OnTaskCompleted TaskCompleted;

		/// <summary>
		/// Whether the task has stopped (due to failure, success or cancel).
		/// </summary>
		bool IsFinished();

		void Schedule();

		/// <summary>
		/// Starts the task.
		/// </summary>
		void Run();

		void AddChildTask(ITask task);

		void ChildTaskStarted(ITask childTask);

		void ChildTaskCompleted(ITask childTask);

		bool HasChild(ITask childTask);
	}
}
