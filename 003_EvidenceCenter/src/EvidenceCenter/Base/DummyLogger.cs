using System;
using Fennetor.IO.Driver;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Represents logger, that does nothing.
	/// </summary>
	public sealed class DummyLogger : ITaskLogger, Fennetor.Core.Logging.IBasicLogger
	{
		/// <summary>
		/// Every member of this logger is a no-op, so it can stand in wherever an ITaskLogger is
		/// required but no output is wanted.
		/// </summary>
		public void LogDebugMessage(string message, params object[] arguments)
		{
		}

		/// <summary>
		/// Message log file name.
		/// </summary>
		public string LogFile
		{
			// LogFile is settable and stored, unlike the other members, but nothing writes to it.
			get;
			set;

		}		
		/// <summary>
		/// Writes one message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogMessage( string message, params object[] arguments )
		{
		}
		public void Trace(string message, params object[] arguments)
		{
		}
		/// <summary>
		/// Writes error message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogError( string message, params object[] arguments )
		{
		}
		/// <summary>
		/// Writes error message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="e">Exception.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogError( string message, Exception e,  params object[] arguments )
		{
		}

		/// <summary>
		/// Object, that is currently processed.
		/// </summary>
		public IDumpableObject CurrentObject
		{
			get;
			set;
		}

		/// <summary>
		/// Writes one message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="delegateToDump">Delegate object to dump in case of exception.</param>
		public void LogMessage( string message, NoParametersDelegate delegateToDump )
		{
		}

		/// <summary>
		/// Prints task header.
		/// </summary>
		/// <param name="task">Task related to created log.</param>
		public void StartTask( ITask task )
		{
		}

		/// <summary>
		/// Writes custom header to logger.
		/// </summary>
		/// <param name="header">Header to write.</param>
		public void WriteHeader( string header )
		{
		}

		/// <summary>
		/// Indicates, whether this implementation of task manager allows to
		/// log text messages.
		/// </summary>
		public bool IsTraceEnabled
		{
			// This always returns false, so callers that check it before building expensive
			// messages skip that work.
			get { return false; }
		}

		public void Flush()
		{
		}
		#region ITaskLogger Members

		/// <summary>
		/// This event is declared but never raised.
		/// </summary>
		public event EventHandler<TaskLoggerEventArgs> MessageWritten;

		#endregion
	}
}
