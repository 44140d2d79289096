namespace EvidenceCenter.Base
{
	/// <summary>
	/// Class counts result status of task executed for multiple items
	/// </summary>
	public sealed class TaskStatusAccumulator
	{
		/// <summary>
		/// Two flags are enough because only "any success" and "any failure" matter, not the
		/// counts.
		/// </summary>
		private bool someItemsSucceeded;
		private bool failureOccurred;

		/// <summary>
		/// Sets initial state - no account.
		/// </summary>
		public void Reset()
		{
			someItemsSucceeded = false;
			failureOccurred = false;
		}

		/// <summary>
		/// Reports that some item is processed successfully.
		/// </summary>
		public void SuccessItem()
		{
			this.someItemsSucceeded = true;
		}

		/// <summary>
		/// Reports that failure is arisen.
		/// </summary>
		public void FailureOccurred()
		{
			this.failureOccurred = true;
		}

		/// <summary>
		/// Returns the summary status of task.
		/// </summary>
		public TaskStatus Status
		{
			get
			{
				// No reports at all yields Success. Failures with no success give Failure, and a
				// mix of the two gives Errors.
				if( failureOccurred )
				{
					if( !someItemsSucceeded )
						return TaskStatus.Failure;
					else
						return TaskStatus.Errors;
				}
				else
				{
					return TaskStatus.Success;
				}
			}
		}
	}
}
