namespace EvidenceCenter.Base
{
	/// <summary>
	/// What a device acquisition needs from the task that runs it: cancellation, a log, and where
	/// to report progress and custom data.
	/// </summary>
	public interface ITaskHost
	{
		ICancelable Cancellable { get; }

		ITaskLogger TaskLogger { get; }

		void OnProgress( string message, int progressPercents );

		void OnCustomDataReady( string key, object data );
	}
}
