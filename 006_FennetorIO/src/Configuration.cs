using System;
using Fennetor.IO.Driver;

namespace Fennetor.IO
{
    /// <summary>
    /// Process-wide settings of the IO layer: its logger and the application, case and database
    /// model root folders.
    /// </summary>
    public static class Configuration
    {
        private static IIoLogger logger = new NullIoLogger();
        private static string caseDataRootDir;

        /// <summary>
        /// Logger of the IO layer. It is never null: until a program sets one, and after null is
        /// set, messages go to a logger that drops them.
        /// </summary>
        public static IIoLogger Logger
        {
            get { return logger; }
            set { logger = value ?? new NullIoLogger(); }
        }

        /// <summary>
        /// Root of the application data (options, temporary files).
        /// </summary>
        public static string AppDataRootDir { get; private set; }

        /// <summary>
        /// Folder holding the database model (schema) files.
        /// </summary>
        public static string DbModelRootDir { get; private set; }

        /// <summary>
        /// Root of the current case data; falls back to the application data root until
        /// InitializeCaseDataLayer sets it.
        /// </summary>
        public static string CaseDataRootDir
        {
            get { return caseDataRootDir ?? AppDataRootDir; }
        }

        /// <summary>
        /// True when running inside the script environment, where the application's own folder
        /// is hidden from file listings.
        /// </summary>
        public static bool IsScriptEnvirounment { get; private set; }

        public static void InitializeAppLayer(string appDataRootDir, string dbModelRootDir, bool isScriptEnvironment)
        {
            AppDataRootDir = appDataRootDir;
            DbModelRootDir = dbModelRootDir;
            IsScriptEnvirounment = isScriptEnvironment;
        }

        public static void InitializeCaseDataLayer(string caseDataRootDir, IIoLogger ioLogger, bool isScriptEnvironment)
        {
            Configuration.caseDataRootDir = caseDataRootDir;
            Logger = ioLogger;
            IsScriptEnvirounment = isScriptEnvironment;
        }

        /// <summary>
        /// Logger that drops every message.
        /// </summary>
        private sealed class NullIoLogger : IIoLogger
        {
            public void LogMessage(string message, params object[] arguments) { }

            public void LogDebugMessage(string message, params object[] arguments) { }

            public void Trace(string message, params object[] arguments) { }

            public void LogError(string message, params object[] arguments) { }

            public void LogError(string message, Exception e, params object[] arguments) { }

            public string LogFile
            {
                get { return null; }
            }
        }
    }
}
