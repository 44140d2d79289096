/*
 * Implements the logging interface by writing every message to the console with Console.WriteLine
 * composite formatting, so a literal brace in a message must be doubled even when no arguments are
 * passed.
 */
using System;
using Fennetor.Core.Logging;

namespace Fennetor.Api
{
	public class ConsoleLogger : IBasicLogger
	{
		public string LogFile
		{
			// Always returns an empty string because no log file is written.
			get { return String.Empty; }
		}

		#region IBasicLogger Members

		public void LogMessage(string message, params object[] arguments)
		{
			Console.WriteLine(message, arguments);
		}

		public void LogDebugMessage(string message, params object[] arguments)
		{
			Console.WriteLine(message, arguments);
		}

		public void Trace(string message, params object[] arguments)
		{
			Console.WriteLine(message, arguments);
		}

		public void LogError(string message, params object[] arguments)
		{
			Console.WriteLine(message, arguments);
		}

		public void LogError(string message, Exception e, params object[] arguments)
		{
			// Only the message and arguments are printed; the exception argument is not written.
			Console.WriteLine(message, arguments);
		}

		#endregion
	}
}
