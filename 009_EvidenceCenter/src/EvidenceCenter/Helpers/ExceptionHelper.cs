/*
 * Runs caller-supplied callbacks inside try/catch under three policies and decides for each
 * exception whether to swallow, log, show or rethrow it. The UI handler logs every exception, runs
 * an optional error callback, rethrows fatal ones and shows the rest to the user. The file handler
 * swallows and logs only file-access errors and rethrows everything else. The logged handler lets
 * a Func<Exception, bool> callback suppress default logging, and it rethrows fatal and cancel
 * exceptions. Overloads without a logger use Program.GlobalLog, Func<T> variants capture the
 * result into a local preset to a fallback, and the generic logged overloads forward to the Base
 * library's helper of the same name.
 */
using System;
using System.Net.Sockets;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Base.Helpers;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Fennetor.Core.Logging;

namespace EvidenceCenter.Helpers
{
    // Handles exceptions
    internal static class ExceptionHelper
    {
        public static void SafeUIHandler(ITaskLogger taskLogger, Action unsafeHandler)
        {
            SafeUIHandler(taskLogger, unsafeHandler, null);
        }

        public static void SafeUIHandler(Action unsafeHandler)
        {
            SafeUIHandler(unsafeHandler, null);
        }

        public static T SafeUIFunc<T>(T defaultValue, Func<T> unsafeHandler)
        {
            // Preset to the fallback: if unsafeHandler throws a non-fatal exception, the
            // assignment inside the lambda never runs, so defaultValue is returned after the error
            // has been shown.
            T result = defaultValue;
            ExceptionHelper.SafeUIHandler(() => { result = unsafeHandler(); });
            return result;
        }

        private static bool IsFatalException(Exception ex)
        {
            // Exceptions of these types are rethrown by the UI and logged handlers instead of
            // being swallowed.
            return ex is InsufficientMemoryException
                || ex is OutOfMemoryException
                || ex is StackOverflowException;
        }

        private static bool IsCancelException(Exception ex)
        {
            // Only the logged handler checks this; it rethrows such exceptions without calling
            // errorHandler or logging them.
            return ex is CancelRequestedException;
        }

        private static bool IsFileException(Exception ex)
        {
            // Reflection wraps callee exceptions, so a TargetInvocationException around an
            // UnauthorizedAccessException still counts as a file error here.
            var unpacked = UnpackTargetInvocationException(ex);
            return unpacked is Fennetor.IO.IOException ||
                   unpacked is System.UnauthorizedAccessException ||
                   unpacked is System.Security.SecurityException;
        }

        public static void SafeUIHandler(Action unsafeHandler, Action errorHandler)
        {
            SafeUIHandler(Program.GlobalLog, unsafeHandler, errorHandler);
        }

        private static void LogErrorSafe(ITaskLogger logger, string messageFormat, params object[] args)
        {
            // A null logger turns logging into a no-op, which lets callers pass no logger without
            // a null check of their own.
            if (logger == null)
                return;

            logger.LogError(messageFormat, args);
        }

        /// <summary>
        /// On .NET Framework this attribute lets the catch below also receive corrupted-state
        /// exceptions such as access violations, so they get logged and shown rather than bypassing
        /// the handler.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static void SafeUIHandler(ITaskLogger logger, Action unsafeHandler, Action errorHandler)
        {
            try
            {
                unsafeHandler();
            }
            catch (Exception ex)
            {
                // Logging comes first, so even fatal exceptions rethrown below are recorded.
                LogErrorSafe(logger, "Exception {0}", ex, EvidenceCenter.Base.Helpers.ExceptionHelper.FormatException(ex));
                // errorHandler runs for every caught exception, fatal ones included, before the
                // rethrow decision.
                if (errorHandler != null)
                    errorHandler();

                if (IsFatalException(ex)) throw;

                // Non-fatal exceptions end here: they are wrapped as recoverable, shown through
                // Program.SafeShowError and not rethrown to the caller.
                Program.SafeShowError(logger, new RecoverableException("Exception in UI event handler", ex));
            }
        }

        public static void SafeLoggedFileHandler(Action unsafeHandler, Action errorHandler)
        {
            SafeLoggedFileHandler(Program.GlobalLog, unsafeHandler, errorHandler);
        }

        public static void SafeLoggedFileHandler(ITaskLogger taskLogger, Action unsafeHandler, Action errorHandler)
        {
            try
            {
                unsafeHandler();
            }
            catch (Exception ex)
            {
                // The callback runs before the type check, so it fires even for exceptions that
                // are rethrown next.
                if (errorHandler != null)
                    errorHandler();

                // Only IOException, UnauthorizedAccessException and SecurityException (after
                // unwrapping) are swallowed; any other exception propagates without being logged
                // by this method.
                if (!IsFileException(ex)) throw;

                LogErrorSafe(taskLogger, "Error occurred", ex);
            }
        }

        public static T SafeLoggedFileHandler<T>(Func<T> unsafeHandler)
        {
            // default(T) is null for reference types and zero for numbers, and that is what
            // callers get back after a file error.
            return SafeLoggedFileHandler(unsafeHandler, default(T));
        }

        public static T SafeLoggedFileHandler<T>(Func<T> unsafeHandler, T valueInCaseOfError)
        {
            T result = valueInCaseOfError;
            // Goes through the overload with a null error callback and Program.GlobalLog; non-file
            // exceptions escape this call, so valueInCaseOfError covers file errors only.
            ExceptionHelper.SafeLoggedFileHandler(() => { result = unsafeHandler(); });
            return result;
        }

        public static void SafeLoggedFileHandler(Action unsafeHandler)
        {
            SafeLoggedFileHandler(unsafeHandler, null);
        }

        public static void SafeLoggedHandler(ITaskLogger taskLogger, Action unsafeHandler)
        {
            SafeLoggedHandler(taskLogger, unsafeHandler, null);
        }

        public static void SafeLoggedHandler(ITaskLogger taskLogger, Action unsafeHandler, Action errorHandler)
        {
            SafeLoggedHandler(taskLogger, unsafeHandler, errorHandler, null);
        }

        public static void SafeLoggedHandler(Action unsafeHandler, Action errorHandler)
        {
            SafeLoggedHandler(unsafeHandler, errorHandler, null);
        }

        /// <summary>
        /// These Func&lt;T&gt; overloads only fill in Program.GlobalLog or a null formatter, then
        /// funnel into the two overloads that call the Base helper.
        /// </summary>
        public static T SafeLoggedHandler<T>(Func<T> unsafeHandler, T valueInCaseOfError, Action errorHandler)
        {
            return SafeLoggedHandler(Program.GlobalLog, unsafeHandler, valueInCaseOfError, errorHandler);
        }

        public static T SafeLoggedHandler<T>(ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError,
            Action errorHandler)
        {
            return SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, errorHandler, null);
        }

        public static T SafeLoggedHandler<T>(Func<T> unsafeHandler, T valueInCaseOfError, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            return SafeLoggedHandler(Program.GlobalLog, unsafeHandler, valueInCaseOfError, errorHandler, exceptionFormatter);
        }

        public static T SafeLoggedHandler<T>(Func<T> unsafeHandler, T valueInCaseOfError, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter)
        {
            return SafeLoggedHandler(Program.GlobalLog, unsafeHandler, valueInCaseOfError, errorHandler, exceptionFormatter);
        }

        public static T SafeLoggedHandler<T>(ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError, Func<Exception, bool> errorHandler)
        {
            return SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, errorHandler, null);
        }

        public static T SafeLoggedHandler<T>(ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            return EvidenceCenter.Base.Helpers.ExceptionHelper.SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, errorHandler, exceptionFormatter);
        }

        public static T SafeLoggedHandler<T>(ITaskLogger taskLogger, Func<T> unsafeHandler, T valueInCaseOfError, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter)
        {
            return EvidenceCenter.Base.Helpers.ExceptionHelper.SafeLoggedHandler(taskLogger, unsafeHandler, valueInCaseOfError, errorHandler, exceptionFormatter);
        }

        public static void SafeLoggedHandler(Action unsafeHandler, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            SafeLoggedHandler(Program.GlobalLog, unsafeHandler, errorHandler, exceptionFormatter);
        }
        
        public static void SafeLoggedHandler(ITaskLogger taskLogger, Action unsafeHandler, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            // Adapts the Action callback into the Func<Exception, bool> form; returning false
            // marks the error as not handled, so the default log message is still written.
            SafeLoggedHandler(taskLogger, 
                              unsafeHandler, 
                              (ex) => {
                                          if (errorHandler != null)
                                              errorHandler();
                                        return false;
                                     }, 
                              exceptionFormatter);
        }

        public static void SafeLoggedHandler(Action unsafeHandler, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter)
        {
            SafeLoggedHandler(Program.GlobalLog, unsafeHandler, errorHandler, exceptionFormatter);
        }

        [HandleProcessCorruptedStateExceptions]
        public static void SafeLoggedHandler(ITaskLogger logger, Action unsafeHandler, Func<Exception, bool> errorHandler, Func<Exception, string> exceptionFormatter)
        {
            try
            {
                unsafeHandler();
            }
            catch (Exception ex)
            {
                // True only when errorHandler ran and returned true; it suppresses the default log
                // message, not the rethrow.
                bool errorHandlerApplied = false;

                if (errorHandler != null && !IsCancelException(ex))
                    errorHandlerApplied = errorHandler(ex);

                // Fatal exceptions are rethrown after the callback has already run; cancel
                // exceptions leave without being logged.
                if (IsFatalException(ex) || IsCancelException(ex)) throw;

                // A supplied formatter always produces a log entry, even when errorHandler
                // reported the error as handled.
                if (exceptionFormatter != null)
                {
                    string formattedMessage;
                    try
                    {
                        formattedMessage = exceptionFormatter(ex);
                    }
                    catch (Exception)
                    {
                        // A formatter that throws must not replace the original exception, so its
                        // failure is absorbed and the original message is logged instead.
                        formattedMessage = string.Format("Error formatting exception: {0}", ex.Message);
                    }
                    LogErrorSafe(logger, formattedMessage, ex);
                }
                else
                {
                    // Without a formatter, a true result from errorHandler means the callback
                    // dealt with the error and nothing is logged.
                    if (!errorHandlerApplied)
                        LogErrorSafe(logger, "Error occurred: {0}. Stack is: {1}", ex, ex.StackTrace);
                }
            }
        }

        public static Exception UnpackTargetInvocationException(Exception e)
        {
            // Exceptions that are not wrappers, and null, come back unchanged.
            var tae = e as TargetInvocationException;
            if (tae == null)
                return e;

            var source = (Exception)tae;
            // Peels every nested wrapper:
            // TargetInvocationException(TargetInvocationException(IOException)) yields the
            // IOException. If a wrapper has no inner exception, the loop stops and null is
            // returned.
            do
            {
                source = source.InnerException;
            }
            while (source is TargetInvocationException);

            return source;
        }

        /// <summary>
        /// Message, type and stack of the exception and its inner exceptions.
        /// </summary>
        public static string FormatException(Exception exception)
        {
            return EvidenceCenter.Base.Helpers.ExceptionHelper.FormatException(exception);
        }

        public static void DebugThrowException(string message)
        {
        }

        /// <summary>
        /// Invokes action safely - catches exceptions.
        /// </summary>
        /// <param name="unsafeHandler">The action to execute.</param>
        public static void SafeLoggedHandler(Action unsafeHandler)
        {
            // The empty callback sends this through the Action adapter, so any non-fatal,
            // non-cancel exception is logged to Program.GlobalLog with its stack trace and then
            // swallowed.
            SafeLoggedHandler(unsafeHandler, () => { });
        }

        /// <summary>
        /// Invokes function safely: returns default(T) when it throws.
        /// </summary>
        public static T SafeLoggedHandler<T>(Func<T> unsafeHandler)
        {
            return SafeLoggedHandler(unsafeHandler, default(T), () => { });
        }

        // Safely tries to save settings to the file.
        // Returns false in case of error.
        public static bool SafeSave(this EvidenceCenter.Properties.Settings settings)
        {
            bool successfullySaved = true;
            // settings.Save runs under the UI policy: a failure is logged and shown to the user,
            // and the error callback clears the flag so that false is returned.
            ExceptionHelper.SafeUIHandler(settings.Save, () => successfullySaved = false);
            return successfullySaved;
        }
    }
}
