namespace EvidenceCenter.Base
{
	/// <summary>
	/// Shows tasks and their progress: the progress page, the application controller, or a child
	/// process worker that passes progress on to its parent.
	/// </summary>
	public interface ITaskProgressPresenter
	{
		void AddTask( ITask task );

		void UpdateProgress( TaskInformation taskInformation );

		void UpdateCustomData( object data );
	}
}
