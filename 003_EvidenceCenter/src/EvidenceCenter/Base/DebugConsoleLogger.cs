using System;
using Fennetor.IO.Driver;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Represents logger, that writes log messages to debug console.
	/// </summary>
	public class DebugConsoleLogger : ITaskLogger, Fennetor.Core.Logging.IBasicLogger
	{
		/// <summary>
		/// Every output method and ReadKey write only while this flag is true; it is fixed at
		/// construction and never changes afterwards.
		/// </summary>
		private bool isConsoleVisible;

		/// <summary>
		/// Initializes an instance of debug console logger.
		/// </summary>
		/// <param name="isConsoleVisible">Indicates, whether debug console is visible.</param>
		public DebugConsoleLogger( bool isConsoleVisible=true )
		{
			this.isConsoleVisible = isConsoleVisible;
		}

		/// <summary>
		/// Writes one message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogMessage( string message, params object[] arguments )
		{
			// Console.WriteLine with format arguments treats the message as a composite format, so
			// braces in the message must be escaped or it throws.
			if ( IsTraceEnabled )
				Console.WriteLine( message, arguments );
		}

		/// <summary>
		/// Debug messages are dropped even when the console is visible.
		/// </summary>
		public void LogDebugMessage(string message, params object[] arguments)
		{
		}

		public void Trace(string message, params object[] arguments)
		{
			if (IsTraceEnabled)
				Console.WriteLine(message, arguments);
		}

		/// <summary>
		/// Writes error message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogError( string message, params object[] arguments )
		{
			if( IsTraceEnabled )
				Console.WriteLine( message, arguments );
		}

		/// <summary>
		/// Writes error message to the log.
		/// </summary>
		/// <param name="message">Messages to write.</param>
		/// <param name="e">Exception.</param>
		/// <param name="arguments">Message formatting arguments.</param>
		public void LogError(string message, Exception e, params object[] arguments)
		{
			// The exception is not written; only the formatted message reaches the console.
			if (IsTraceEnabled)
				Console.WriteLine(message, arguments);
		}

		/// <summary>
		/// Message log file name.
		/// </summary>
		public string LogFile
		{
			// There is no backing file, so callers get an empty name rather than null.
			get { return string.Empty; }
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
		public void LogMessage(string message, NoParametersDelegate delegateToDump)
		{
			// The delegate is ignored and the message is written without any formatting.
			if ( IsTraceEnabled )
				Console.WriteLine(message);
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
		public void WriteHeader(string header)
		{
		}

		/// <summary>
		/// Indicates, whether this implementation of task manager allows to
		/// log text messages.
		/// </summary>
		public bool IsTraceEnabled
		{
			get { return isConsoleVisible; }
		}
		/// <summary>
		/// when console enabled make pause
		/// </summary>
		public void ReadKey()
		{
			// This blocks the calling thread until a key is pressed, but only while the console is
			// visible.
			if (IsTraceEnabled)
				Console.ReadKey();
		}

		public void Flush()
		{
		}
		#region ITaskLogger Members

		/// <summary>
		/// This event is declared but never raised by this logger.
		/// </summary>
		public event EventHandler<TaskLoggerEventArgs> MessageWritten;

		#endregion
	}

	/// <summary>
	/// Every output method funnels into LogMessage, which is empty, so this logger writes nothing;
	/// IsTraceEnabled stays false and LogFile stays null because their setters are never called.
	/// </summary>
	public class DebugWindowLogger : ITaskLogger, Fennetor.Core.Logging.IBasicLogger
	{
		public void LogMessage(string message, params object[] arguments)
		{
		}
		public void LogDebugMessage(string message, params object[] arguments)
		{
			LogMessage(message, arguments);
		}
		public void Trace(string message, params object[] arguments)
		{
			LogMessage(message, arguments);
		}
		public void LogError(string message, params object[] arguments)
		{
			LogMessage(message, arguments);
		}
		public void LogError(string message, Exception e, params object[] arguments)
		{
			LogMessage(message, arguments);
		}
		public string LogFile { get; private set; }
		public IDumpableObject CurrentObject { get; set; }
		public void LogMessage(string message, NoParametersDelegate delegateToDump)
		{
			// An empty argument array is passed so the call binds to the params overload rather
			// than recursing into this one.
			LogMessage(message, new object[0]);
		}
		public void StartTask(ITask task)
		{
		}
		public void WriteHeader(string header)
		{
		}
		public bool IsTraceEnabled { get; private set; }
		public void Flush()
		{
		}
		#region ITaskLogger Members

		public event EventHandler<TaskLoggerEventArgs> MessageWritten;

		#endregion
	}
}
