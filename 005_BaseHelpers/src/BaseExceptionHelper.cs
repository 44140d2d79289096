/*
 * Turns exceptions into readable text and runs delegates so that anything they throw is reported
 * to the Logger singleton instead of escaping. FormatException builds the text and walks
 * InnerException recursively. The SafeLoggedHandler overloads all funnel into the Pair-returning
 * one, whose handler chooses the exception and source to log, or returns null to suppress logging.
 * GuaranteedExecute wraps an action with setup and teardown steps.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace BaseHelpers
{
	public class BaseExceptionHelper
	{
		public static string FormatException(Exception exception)
		{
			return FormatException(exception, true);
		}

		public static string FormatException(Exception exception, Boolean includeStack)
		{
			return FormatException(DateTime.Now, exception, includeStack);
		}

		/// <summary>
		/// Inner exceptions are appended by recursing through the two-argument overload, so each
		/// inner section is stamped with the current time rather than the time argument.
		/// </summary>
		public static string FormatException(DateTime time, Exception exception, Boolean includeStack)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("\r\n *************** Exception ***************");
			sb.Append("\r\nTime :" + time);
			sb.Append("\r\nException type is :" + exception.GetType());
			sb.Append("\r\ne.Message:\"" + exception.Message + "\"");
			sb.Append("\r\n");
			if (includeStack)
			{
				sb.Append("\r\ne.StackTrace:\"" + exception.StackTrace + "\"");
				sb.Append("\r\ne.Source:\"" + exception.Source + "\"");
				sb.Append("\r\ne.TargetSite:\"" + exception.TargetSite + "\"");
				sb.Append("\r\nEnvironment.StackTrace:\"" + Environment.StackTrace + "\"");
			}
			if (exception.InnerException != null)
			{
				sb.Append("\r\n ***************   Inner   ***************");
				sb.Append(FormatException(exception.InnerException, includeStack));
			}
			return sb.ToString();
		}

		/// <summary>
		/// If reporting through Logger itself throws, that failure goes to Trace, so the caller
		/// still sees no exception.
		/// </summary>
		public static void SafeUiHandler(Action act)
		{
			try
			{
				act();

			}
			catch (Exception ex)
			{
				try
				{
					Logger.Instance.ReportException(ex);
				}
				catch (Exception lx)
				{
					Trace.WriteLine(string.Format("Сбой в системе логгирования ошибок: {0} ", lx));
				}
			}
		}
		/// <summary>
		/// A non-null returned exception is logged with an empty source; returning null drops the
		/// error without logging.
		/// </summary>
		public static void SafeLoggedHandler(Action act, Func<Exception, Exception> errorHandler)
		{
			SafeLoggedHandler(act, ex =>
			{
				var e = errorHandler(ex);
				return e != null ? new Pair<Exception, string>(e, string.Empty) : null;
			});
		}

		// Exception handler may return exception in order to report this exception
		public static void SafeLoggedHandler(Action act, Func<Exception, Pair<Exception, string>> errorHandler)
		{
			try
			{
				act();

			}
			catch (Exception ex)
			{
				try
				{
					var ret = errorHandler(ex);
					if (ret != null)
						Logger.Instance.ReportException(ret.Second, ret.First);
				}
				catch (Exception e2)
				{
					Logger.Instance.ReportException(new Exception("Error in error handler", e2));
				}
			}
		}

		/// <summary>
		/// The lambda returns the caught exception, so unless the callback throws, that exception
		/// is logged after the callback runs.
		/// </summary>
		public static void SafeLoggedHandler(Action act, Action<Exception> errorHandler)
		{
			SafeLoggedHandler(act, ex =>
			{
				errorHandler(ex);
				return ex;
			});
		}

		public static void SafeLoggedHandler(Action act)
		{
			SafeLoggedHandler(act, ex => { });
		}

		/// <summary>
		/// prologue runs inside the try, so epilogue runs even when prologue itself throws.
		/// </summary>
		public static void GuaranteedExecute(Action prologue, Action epilogue, Action act)
		{
			try
			{
				prologue();
				act();
			}
			finally
			{
				epilogue();
			}
		}
	}
}
