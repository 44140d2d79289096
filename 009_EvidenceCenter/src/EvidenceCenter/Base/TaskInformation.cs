/*
 * Immutable snapshot of a task's progress, holding the task, its current operation text and the
 * percent completed, that is passed to progress presenters.
 */
namespace EvidenceCenter.Base
{
	public struct TaskInformation
	{
		public readonly ITask Task;
		public readonly string CurrentOperation;
		public readonly int PercentsCompleted;

		/// <summary>
		/// Uses empty operation text and the task's own LastProgress.
		/// </summary>
		public TaskInformation( ITask task )
			: this( task, string.Empty, task.LastProgress )
		{
		}

		public TaskInformation( ITask task, string currentOperation, int percentsCompleted )
		{
			Task = task;
			CurrentOperation = currentOperation;
			PercentsCompleted = percentsCompleted;
		}
	}
}
