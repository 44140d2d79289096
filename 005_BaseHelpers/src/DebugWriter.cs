/*
 * ILog writer that routes every call into ReportMessage: exceptions become BaseExceptionHelper
 * text with stack details, prefixed by the source when it is non-empty, and notifications drop the
 * caption.
 */
namespace BaseHelpers
{
	public class DebugWriter : ILog
	{
		public void ReportException(System.Exception ex)
		{
			ReportException(null, ex);
		}

		public void ReportException(string source, System.Exception ex)
		{
			ReportMessage(string.IsNullOrEmpty(source) ? BaseExceptionHelper.FormatException(ex) : 
				string.Format("Source: '{0}':{1}", source, BaseExceptionHelper.FormatException(ex)));
		}

		public void ReportMessage(string msg)
		{
			
		}

		public void ShowUserNotification(string caption, string message)
		{
			ReportMessage(message);
		}
	}
}
