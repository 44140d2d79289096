/*
 * Runs callbacks so that their exceptions are logged and swallowed instead of escaping. Every
 * SafeLoggedHandler overload ends in the void one that takes a Func<Exception, bool> error handler
 * and a formatter. Action error handlers are wrapped to return false, and value-returning forms
 * store the result in a local preset to a fallback. SafeUIHandler logs to
 * ApplicationEnvironment.GlobalLog with FormatException's text, and FormatException renders an
 * exception and its inner chain.
 */
using System;
using System.Text;
using System.Runtime.ExceptionServices;

using EvidenceCenter.Base.Exceptions;

namespace EvidenceCenter.Base.Helpers
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// SafeLoggedHandler and SafeUIHandler rethrow these types instead of swallowing them.
        /// </summary>
        private static bool IsFatalException(Exception ex)
        {
            return ex is OutOfMemoryException ||
                ex is InsufficientMemoryException ||
                ex is StackOverflowException;
        }

        /// <summary>
        /// Runs the handler; an exception is logged and swallowed.
        /// </summary>
        public static void SafeLoggedHandler(this ITaskLogger taskLogger, Action unsafeHandler)
        {
            SafeLoggedHandler(taskLogger, unsafeHandler, (Action)null);
        }

        /// <summary>
        /// errorHandler returns true when it has handled the exception, so the default error is
        /// not logged.
        /// </summary>
        public static void SafeLoggedHandler(this ITaskLogger taskLogger, Action unsafeHandler, Func<Exception, bool> errorHandler)
        {
            SafeLoggedHandler(taskLogger, unsafeHandler, errorHandler, null);
        }

        public static void SafeLoggedHandler(this ITaskLogger taskLogger, Action unsafeHandler, Action errorHandler)
        {
            SafeLoggedHandler(taskLogger, unsafeHandler, errorHandler, null);
        }

        /// <summary>
        /// Adapts the Action to the predicate form; it always returns false, so without a formatter
        /// the default error is still logged after errorHandler runs.
        /// </summary>
        public static void SafeLoggedHandler(this ITaskLogger taskLogger, Action unsafeHandler, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            SafeLoggedHandler(taskLogger, unsafeHandler, (ex) =>
                {
                    if (errorHandler != null)
                        errorHandler();
                    return false;
                }, exceptionFormatter);
        }

        /// <summary>
        /// The attribute lets this catch block also receive corrupted-state exceptions such as
        /// access violations on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static void SafeLoggedHandler(this ITaskLogger logger, Action unsafeHandler, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter)
        {
            try
            {
                unsafeHandler();
            }
            catch (Exception ex)
            {
                // do not log, not errors
                if (IsFatalException(ex) || ex is CancelRequestedException) throw;

                // errorHandler runs before any logging, and an exception from it escapes this
                // catch. With a formatter, its text is logged whatever errorHandler returned, and
                // a formatter that throws is replaced by a fixed message. Without one, "Error
                // occurred" is logged only when errorHandler is absent or returned false. A null
                // logger skips logging, but the exception is still swallowed.
                bool errorResult = false;
                if (errorHandler != null)
                    errorResult = errorHandler(ex);

                if (exceptionFormatter != null)
                {
                    string text;
                    try
                    {
                        text = exceptionFormatter(ex);
                    }
                    catch (Exception)
                    {
                        text = "Error formatting exception";
                    }
                    if (logger != null)
                        logger.LogError(text, ex);
                }
                else
                {
                    if (!errorResult && logger != null)
                        logger.LogError("Error occurred", ex);
                }
            }
        }

        /// <summary>
        /// Returns the handler's value, or default(T) when it throws.
        /// </summary>
        public static T SafeLoggedHandler<T>(this ITaskLogger taskLogger, Func<T> unsafeHandler)
        {
            return SafeLoggedHandler(taskLogger, unsafeHandler, default(T));
        }

        /// <summary>
        /// Returns the handler's value, or valueInCaseOfError when it throws.
        /// </summary>
        public static T SafeLoggedHandler<T>(this ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError)
        {
            return SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, (Action)null, null);
        }

        public static T SafeLoggedHandler<T>(this ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError, Func<Exception, bool> errorHandler)
        {
            return SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, errorHandler, null);
        }

        public static T SafeLoggedHandler<T>(this ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError, Action errorHandler)
        {
            return SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, errorHandler, null);
        }

        public static T SafeLoggedHandler<T>(this ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            // The lambda assigns retVal only after unsafeHandler returns, so valueInCaseOfError
            // survives any swallowed exception; fatal and cancellation exceptions still propagate.
            T retVal = valueInCaseOfError;
            SafeLoggedHandler(taskLogger, () => { retVal = unsafeHandler(); }, errorHandler, exceptionFormatter);
            return retVal;
        }

        /// <summary>
        /// Differs from the Action form above in that errorHandler returning true keeps the default
        /// error from being logged.
        /// </summary>
        public static T SafeLoggedHandler<T>(this ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError,
            Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter)
        {
            T retVal = valueInCaseOfError;
            SafeLoggedHandler(taskLogger, () => { retVal = unsafeHandler(); }, errorHandler, exceptionFormatter);
            return retVal;
        }

        public static void SafeUIHandler(Action action)
        {
            SafeUIHandler(action, null);
        }

        /// <summary>
        /// Every exception is logged first, including fatal ones and CancelRequestedException, and
        /// errorHandler then runs. Only the three fatal types are rethrown, so cancellation is
        /// swallowed here.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static void SafeUIHandler(Action unsafeHandler, Action errorHandler)
        {
            try
            {
                unsafeHandler();
            }
            catch (Exception ex)
            {
                ITaskLogger log = ApplicationEnvironment.GlobalLog;
                if (log != null)
                    log.LogError("Exception {0}", ex, FormatException(ex));

                if (errorHandler != null)
                    errorHandler();
                if (IsFatalException(ex))
                    throw;
            }
        }

        /// <summary>
        /// Builds a CRLF-separated report of type, message, the log file of a RecoverableException
        /// when set, stack trace, source and target site. It then recurses into InnerException
        /// under an "Inner" banner. Environment.StackTrace is the stack at the time this method
        /// runs, not where the exception was thrown, and it repeats at each level.
        /// </summary>
        public static string FormatException(Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n *************** Exception ***************");
            sb.Append("\r\nException type is :" + exception.GetType().ToString());
            sb.Append("\r\ne.Message:\"" + exception.Message + "\"");

            var re = exception as EvidenceCenter.Base.Exceptions.RecoverableException;
            if (re != null)
            {
                string logFile = re.LogFile;
                if (!string.IsNullOrEmpty(logFile))
                    sb.Append("\r\nLog file is: " + logFile);
            }

            sb.Append("\r\ne.StackTrace:\"" + exception.StackTrace + "\"");
            sb.Append("\r\ne.Source:\"" + exception.Source + "\"");
            sb.Append("\r\ne.TargetSite:\"" + exception.TargetSite + "\"");
            sb.Append("\r\nEnvironment.StackTrace:\"" + Environment.StackTrace + "\"");

            if (exception.InnerException != null)
            {
                sb.Append("\r\n ***************   Inner   ***************");
                sb.Append(FormatException(exception.InnerException));
            }

            return sb.ToString();
        }
    }
}
