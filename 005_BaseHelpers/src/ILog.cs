/*
 * Logging contract: exceptions with optional source, plain messages and user notifications.
 */
using System;

namespace BaseHelpers
{
	public interface ILog
	{
		void ReportException(Exception ex);
		void ReportException(String source, Exception ex);
		void ReportMessage(String msg);
		void ShowUserNotification(string caption, String message);
	}
}
