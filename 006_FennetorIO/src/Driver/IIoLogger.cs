using System;

namespace Fennetor.IO.Driver
{
	/// <summary>
	/// Logger used by the IO layer
	/// </summary>
	public interface IIoLogger
	{
		/// <summary>
		/// Message plus format arguments, presumably combined in the string.Format manner.
		/// </summary>
		void LogMessage(string message, params object[] arguments);

		void LogDebugMessage(string message, params object[] arguments);

		void Trace(string message, params object[] arguments);

		/// <summary>
		/// Error without an exception object.
		/// </summary>
		void LogError(string message, params object[] arguments);

		/// <summary>
		/// Snapshot wrappers call this with the prefix "IO: " and the caught exception.
		/// </summary>
		void LogError(string message, Exception e, params object[] arguments);

		/// <summary>
		/// Path to the log file
		/// </summary>
		string LogFile { get; }
	}
}
