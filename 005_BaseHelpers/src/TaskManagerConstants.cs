namespace BaseHelpers
{
	// TaskState can NOT be transactional, since we can continue working even if there where some errors
	public enum TaskState
	{
		Success,
		Failed,
		HasErrors,
		Cancelled,
		InProgress,

		// other names of the same states
		Completed = Success,
		Error = HasErrors,
		Fault = Failed
	}

	/// <summary>
	/// Keys used in ProgressChangedArgs.Key.
	/// </summary>
	public class TaskManagerConstants
	{
		// keys
		// for started task holds number of items to process
		public const string KeyProgressNumOfItems = "__NumOfItems";

	}
}
