using System;
using Fennetor.Core.Logging;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Logger of a task: a basic logger that also writes task headers, remembers the object being
	/// processed and reports every message it writes.
	/// </summary>
	public interface ITaskLogger : IBasicLogger
	{
		/// <summary>
		/// Indicates, whether trace messages are written; callers check it before building
		/// expensive messages.
		/// </summary>
		bool IsTraceEnabled { get; }

		/// <summary>
		/// Object, that is currently processed; it is dumped with error messages.
		/// </summary>
		IDumpableObject CurrentObject { get; set; }

		/// <summary>
		/// Writes one message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="delegateToDump">Delegate object to dump in case of exception.</param>
		void LogMessage(string message, NoParametersDelegate delegateToDump);

		/// <summary>
		/// Prints task header.
		/// </summary>
		/// <param name="task">Task related to created log.</param>
		void StartTask(ITask task);

		/// <summary>
		/// Writes custom header to logger.
		/// </summary>
		/// <param name="header">Header to write.</param>
		void WriteHeader(string header);

		/// <summary>
		/// Writes buffered messages out.
		/// </summary>
		void Flush();

		/// <summary>
		/// Occurs when message is written to the log.
		/// </summary>
		event EventHandler<TaskLoggerEventArgs> MessageWritten;
	}
}
