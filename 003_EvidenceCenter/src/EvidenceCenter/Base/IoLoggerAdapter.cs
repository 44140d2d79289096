/*
 * Exposes a task logger through the IIoLogger interface by forwarding every log call and the
 * LogFile lookup unchanged to the wrapped ITaskLogger.
 */
using System;
using Fennetor.IO.Driver;

namespace EvidenceCenter.Base
{
	/// <summary>
	/// Represents adapter for IO logger
	/// </summary>
	public sealed class IoLoggerAdapter : IIoLogger
	{
		private ITaskLogger logger;
		/// <summary>
		/// The logger is stored without a null check, so it must be non-null before any member is
		/// called.
		/// </summary>
		public IoLoggerAdapter(ITaskLogger logger)
		{
			this.logger = logger;
		}
		#region IIoLogger Members
		public void LogMessage(string message, params object[] arguments)
		{
			logger.LogMessage(message, arguments);
		}
		public void LogDebugMessage(string message, params object[] arguments)
		{
			logger.LogDebugMessage(message, arguments);
		}
		public void Trace(string message, params object[] arguments)
		{
			logger.Trace(message, arguments);
		}
		public void LogError(string message, params object[] arguments)
		{
			logger.LogError(message, arguments);
		}
		public void LogError(string message, Exception e, params object[] arguments)
		{
			logger.LogError(message, e, arguments);
		}
		public string LogFile
		{
			get
			{
				return logger.LogFile;
			}
		}
		#endregion
	}
}
