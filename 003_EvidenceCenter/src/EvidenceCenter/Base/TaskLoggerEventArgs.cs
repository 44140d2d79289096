using System;
using Fennetor.IO.Driver;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Represents event arguments for IO log event arguments
	/// </summary>
	public class TaskLoggerEventArgs : EventArgs
	{
		public string Message;
		/// <summary>
		/// The message is stored exactly as queued, with no timestamp beyond what the caller put
		/// in.
		/// </summary>
		public TaskLoggerEventArgs(string message)
		{
			Message = message;
		}
	}
}
