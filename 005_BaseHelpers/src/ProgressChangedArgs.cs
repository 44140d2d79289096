using System;

namespace BaseHelpers
{
	/// <summary>
	/// Kind of change a task reports through ProgressChangedArgs.
	/// </summary>
	public enum ProgressChangeStateType
	{
		Started,							// task has begin to execute
		InProgress,							// task reports progress execution
		Completed,							// task supposed to be completed
		ProcessingElementChanged,		// task start to work with sub item (like extraction file within archive)
		DataReady,							// task produced data which are ready for immediate consuming (use custom event args)
		CurrentOperationChanged,			// sub-operation change

		// other names of the same kinds
		Begin = Started,
		Progress = InProgress,
		Done = Completed,
		ProcessItemsCount = ProcessingElementChanged,
		DataPiece = DataReady,
		CurrentOperation = CurrentOperationChanged
	};

	/// <summary>
	/// Immutable progress message; Key and Data carry payload, mainly for DataReady.
	/// </summary>
	public class ProgressChangedArgs : EventArgs
	{
		// message type
		public ProgressChangeStateType ChangeType { get; private set; }
		
		// current progress in percent
		public int PercentsCompleted { get; private set; }

		// current operation
		public string OperationDisplayName { get; private set; }

		public string Key { get; private set; }
		public object Data { get; private set; }

		public ProgressChangedArgs(ProgressChangeStateType changeType, int percentsCompleted, string operationDisplayName)
			: this(changeType, percentsCompleted, operationDisplayName, null, null)
		{
		}

		public ProgressChangedArgs(ProgressChangeStateType changeType, int percentsCompleted, string operationDisplayName, string key, object data)
		{
			ChangeType = changeType;
			PercentsCompleted = percentsCompleted;
			OperationDisplayName = operationDisplayName;
			Key = key;
			Data = data;
		}

		/// <summary>
		/// For data-only messages the percentage is 0 and the display name is empty.
		/// </summary>
		public ProgressChangedArgs(ProgressChangeStateType changeType, string key, object data)
			: this(changeType, 0, String.Empty, key, data)
		{
		}
	}
}
