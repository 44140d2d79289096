/*
 * Starts the desktop application and hosts process-wide services. Main runs a fixed sequence: load
 * the feature configuration, load branding and culture, check administrator rights when the
 * feature set isn't read-only, resolve the app-data folder, start the loggers, hook
 * unhandled-exception handlers, enable token privileges, run safe-mode cleanup, and hand control
 * to the application controller. A finally block flushes and releases the loggers. The static
 * state (controller, brand manager, loggers held in ApplicationEnvironment) is filled in that
 * order, so members that read it assume the earlier steps ran. MainWindowInvoke lets other code
 * run delegates on the UI thread, with an optional timeout on synchronous waits.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using BradaLin.Utils;
using EvidenceCenter.Base.Hardware;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Driver;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.DataModel;
using EvidenceCenter.Forms;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Forms.MainForm.Controller;
using EvidenceCenter.Helpers;
using EvidenceCenter;
using EvidenceCenter.Base;
using EvidenceCenter.Properties;
using CurrentFolder = Fennetor.IO.Path;
using ExceptionHelper = EvidenceCenter.Helpers.ExceptionHelper;
using TaskLogger = EvidenceCenter.TaskLogger;

#endregion

internal static partial class Program
{
        private const string instanceRunningEventName = @"{C0BBE85E-28B8-43a2-82E1-55B830D08E2C}";

        /// <summary>
        /// Maximum time to synchronize with UI-thread (time between pings)
        /// </summary>
        private const int maxUiSyncTimeMs = 20000;

        /// <summary>
        /// Matched against lower-cased command-line arguments, so -SafeMode or -SAFEMODE also
        /// count.
        /// </summary>
        private const string safeModeArg = "-safemode";
        /// <summary>
        /// Null until Main creates the controller just before Run; MessageBoxParentWindow and
        /// MainWindowInvoke both treat null as having no UI.
        /// </summary>
        private static IApplicationController applicationController;
        private static EventWaitHandle instanceRunningEvent;
        public static ProtectionHelper ProtectionHelper;
        private static BrandManager brandManager;
        
        /// <summary>
        /// File-name stems: applicationLogName goes to AppData.CreateAppLogger, and the other four
        /// go to TaskLogger.GetLogFullFilePathForFolder in InitLogEngine for a parent process.
        /// </summary>
        private const string applicationLogName = "AppLog";
        private const string ioLogName = "IO";
        private const string globalLogName = "TaskManager";
        private const string scriptingLogName = "ScriptingLog";
        private const string communityGraphLogName = "CommunityGraphLog";

        public static IApplicationController ApplicationController
        {
                get { return applicationController; }
        }

        /// <summary>
        /// Another name for ApplicationController that returns the same instance.
        /// </summary>
        public static IApplicationController MainWindow
        {
                get { return ApplicationController; }
        }

        /// <summary>
        /// Logger for <see cref="Fennetor.IO"/> library usages - e.g. AccessInformationProvider or DiskAccess.
        /// </summary>    
        public static ITaskLogger IoLogger { get; private set; }

        /// <summary>
        /// Stored in ApplicationEnvironment rather than a field here, so code outside Program that
        /// reads ApplicationEnvironment.GlobalLog sees the same logger. It is null before
        /// InitLogEngine and after DisposeLogEngine.
        /// </summary>
        public static ITaskLogger GlobalLog
        {
                get
                {
                        return ApplicationEnvironment.GlobalLog;
                }
                private set
                {
                        ApplicationEnvironment.GlobalLog = value;
                }
        }

        public static Form MessageBoxParentWindow
        {
                // Returns null before Main has created the controller, which leaves dialogs shown
                // with it unowned.
                get { return (applicationController == null) ? null : applicationController.MessageBoxParentWindow; }
        }

        /// <summary>
        /// Runs before the first use of Program, so ProtectionHelper exists and the invoke counter
        /// starts at zero before Main executes.
        /// </summary>
        static Program()
        {
                ProtectionHelper = new ProtectionHelper();
                invokesInProgress = 0;
        }

        public static void Exit()
        {
                Application.Exit();
        }

        /// <summary>
        /// Reads whatever LoadFeatures stored. It stays null until LoadFeatures has run, and Main
        /// reads IsReadOnly from it right after.
        /// </summary>
        public static IFeaturesManager FeaturesManager { get { return ApplicationEnvironment.FeaturesManager;  } }

        public static BrandManager BrandManager
        {
                get { return brandManager; }
                internal set { brandManager = value; }
        }

        /// <summary>
        /// Cleans the options folder when the application is started with the safe-mode switch. It
        /// returns at once unless there is at least one argument besides the executable path, and
        /// it runs inside SafeLoggedHandler with the given logger.
        /// </summary>
        private static void CheckAndRunSafeModeActions(ITaskLogger logger)
        {
                ExceptionHelper.SafeLoggedHandler(logger, delegate
                                                                  {
                                                                          string[] args = Environment.GetCommandLineArgs();
                                                                          if (args.Length < 2)
                                                                          {
                                                                                  return;
                                                                          }
                                                                          
                                                                          //Начиная с 1, потому что 0ой аргумент - путь к сборке exe. 
                                                                          if (args.Any((index, arg) => index > 0 &&  arg.ToLower().Equals(safeModeArg)))
                                                                          {
                                                                                  // Reached when any argument after the executable
                                                                                  // path equals the switch in lower case. The cleanup
                                                                                  // runs once, however many times the switch appears.
                                                                                  AppDataHelper.CleanupOptionsFolder();
                                                                          }
                                                                  });
        }

        /// <summary>
        /// Asks for five privileges one at a time. SetPrivilege returns quietly on any failure, so
        /// one missing privilege doesn't stop the rest or halt startup.
        /// </summary>
        private static void SetAllPrivilegies()
        {
                SetPrivilege(SE_BACKUP_NAME);
                SetPrivilege(SE_RESTORE_NAME);
                SetPrivilege(SE_TAKE_OWNERSHIP_NAME);
                SetPrivilege(SE_DEBUG_NAME);
                SetPrivilege(SE_CREATE_SYMBOLIC_LINK_NAME);
        }

        /// <summary>
        /// Opens the process token, looks up the privilege's LUID by name, enables it with a
        /// one-entry TokPriv1Luid and closes the token. The method returns no value and any
        /// exception ends it quietly, so whether a privilege took effect shows only in later
        /// operations that need it.
        /// </summary>
        private static void SetPrivilege(string privilegeName)
        {
                try
                {
                        Program.TokPriv1Luid TokenPrivilegies;
                        IntPtr hProc = Program.GetCurrentProcess();
                        if (hProc == IntPtr.Zero)
                        {
                                return;
                        }
                        IntPtr procToken = IntPtr.Zero;
                        // Access 40 is TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY. On failure no token
                        // handle exists yet, so returning without CloseHandle leaves nothing open.
                        if (!Program.OpenProcessToken(hProc, 40, ref procToken))
                        {
                                return;
                        }
                        TokenPrivilegies.Count = 1;
                        TokenPrivilegies.Luid = 0L;
                        // Count 1 with Attr 2 (SE_PRIVILEGE_ENABLED) enables exactly one
                        // privilege. Luid starts at 0 and is filled in by the lookup.
                        TokenPrivilegies.Attr = 2;
                        Program.LookupPrivilegeValue(null, privilegeName, ref TokenPrivilegies.Luid);
                        // AdjustTokenPrivileges can report success while leaving disabled a
                        // privilege the account doesn't hold; in that case it sets the last error
                        // to ERROR_NOT_ALL_ASSIGNED.
                        AdjustTokenPrivileges(procToken, false, ref TokenPrivilegies, 0, IntPtr.Zero,
                                                             IntPtr.Zero);
                        CloseHandle(procToken);
                }
                catch(Exception)
                {
                        
                }
        }

        /// <summary>
        /// Must run first. It stores the manager in ApplicationEnvironment, which the
        /// FeaturesManager property reads, and returns whether the configuration is valid so Main
        /// can stop with an error box.
        /// </summary>
        internal static bool LoadFeatures()
        {
                var featuresManager = new FeaturesManager(); //Creates new FeaturesManager
                ApplicationEnvironment.FeaturesManager = featuresManager;
                return featuresManager.IsConfigurationValid; //Returns IsConfigationValid
        }

        /// <summary>
        /// Sets the brand manager and the thread culture. InitLogEngine reads
        /// BrandManager.ProductFullNameWithBuild and Main passes BrandManager to AppData, so this
        /// must come before both.
        /// </summary>
        internal static void LoadBranding()
        {
            brandManager = new BrandManager();
            LocalizationHelper.SetThreadCulture();
        }

        /// <summary>
        /// A child process writes all four logs into one TaskLogger at redefinedLogPath, which is
        /// empty when not given. A parent process creates four separate files under the log folder
        /// for caseDataRoot. In both cases the downloader log and the case data layer are then
        /// wired to IoLogger, so IoLogger must be set before those two lines.
        /// </summary>
        internal static void InitLogEngine(string caseDataRoot, string redefinedLogPath = "")
        {
                EvidenceCenter.Base.TaskLogger.InitTraceEvent();

                string productName= BrandManager.ProductFullNameWithBuild;
              
                if (ApplicationEnvironment.IsChildProcess)
                {
                        var logger = new TaskLogger(redefinedLogPath, productName);                   
                        GlobalLog = logger;
                        IoLogger = logger;
                        ApplicationEnvironment.CommunityGraphLog = logger;
                        ApplicationEnvironment.ScriptingLog = logger;
                }
                else
                {
                        string fsLogFolder = CaseDataHelper.GetLogFolderForRoot(caseDataRoot);

                        IoLogger = new TaskLogger(
                                TaskLogger.GetLogFullFilePathForFolder(fsLogFolder, Program.ioLogName), productName);
                        GlobalLog = new TaskLogger(
                                TaskLogger.GetLogFullFilePathForFolder(fsLogFolder, Program.globalLogName), productName);
                        ApplicationEnvironment.ScriptingLog = new TaskLogger(
                                TaskLogger.GetLogFullFilePathForFolder(fsLogFolder, Program.scriptingLogName), productName);
                        ApplicationEnvironment.CommunityGraphLog = new TaskLogger(
                                TaskLogger.GetLogFullFilePathForFolder(fsLogFolder, Program.communityGraphLogName), productName);
                }

                DownloaderGlobalLog.Log = new IoLoggerAdapter(IoLogger);
                Fennetor.IO.Configuration.InitializeCaseDataLayer(caseDataRoot, IoLogger, false);
        }

        /// <summary>
        /// Mirrors InitLogEngine. A child flushes its single shared logger once through GlobalLog
        /// and clears all four slots, while a parent flushes and clears each non-null logger in
        /// turn. Loggers are flushed and released, not disposed; a second call finds the slots null
        /// and flushes nothing.
        /// </summary>
        internal static void DisposeLogEngine()
        {
                if (ApplicationEnvironment.IsChildProcess)
                {
                        if (GlobalLog != null) GlobalLog.Flush();

                        GlobalLog = null;    
                        IoLogger = null;
                        ApplicationEnvironment.CommunityGraphLog = null;
                        ApplicationEnvironment.ScriptingLog = null;
                }
                else
                {
                        if (IoLogger != null)
                        {
                                IoLogger.Flush();
                                IoLogger = null;
                        }

                        if (GlobalLog != null)
                        {
                                GlobalLog.Flush();
                                GlobalLog = null;
                        }

                        if (ApplicationEnvironment.ScriptingLog != null)
                        {
                                ApplicationEnvironment.ScriptingLog.Flush();
                                ApplicationEnvironment.ScriptingLog = null;
                        }

                        if (ApplicationEnvironment.CommunityGraphLog != null)
                        {
                                ApplicationEnvironment.CommunityGraphLog.Flush();
                                ApplicationEnvironment.CommunityGraphLog = null;
                        }
                }
        }

        /// <summary>
        /// CatchException sends exceptions thrown on the UI thread to ThreadException instead of
        /// ending the process. WinForms only accepts this mode before the first window is created,
        /// which is why Main calls this before building the controller. Exceptions on other threads
        /// still reach AppDomain.UnhandledException.
        /// </summary>
        private static void SetUnhandledExceptionHandlers(ITaskLogger applicationLogger)
        {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException +=
                        (sender, e) => OnApplicationThreadException(applicationLogger, sender, e);

                AppDomain.CurrentDomain.UnhandledException +=
                        (sender, e) => OnUnhandledException(applicationLogger, sender, e);
        }

        [STAThread]
        private static void Main()
        {
                // A failed feature check shows the error and exits before branding, logging or any
                // other setup.
                if (!LoadFeatures())
                {
                        MessageBox.Show(null, Terms.FeaturesConfigIsInvalid,  Terms.FeauturesConfig,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                }
                Program.LoadBranding();
                // Visual styles and the text rendering default must be set before the first window
                // is created; SetCompatibleTextRenderingDefault throws if a window already exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (!FeaturesManager.IsReadOnly) //Allow only administrator for non-reader
                {
                        // A non-administrator may still continue by answering Yes; only No ends
                        // startup. Read-only feature sets skip this check.
                        if (!Program.IsAdministrator() &&
                                (DialogResult.No ==
                                 MessageBox.Show(Terms.CurrentUserIsNotAdministratorContinue,
                                                 Terms.UserIsNotAdministrator,
                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning)))
                        {
                                return;
                        }
                }
                var appData = new AppData(FeaturesManager, BrandManager); //Options and logs are set here. No logs at this time.
                string appDataRoot = appData.AppDataRootFolder;

                // Set before the empty-root check, so the logs folder is recorded even when
                // startup then stops.
                CaseDataHelper.LogsRootDirectory = appData.AppLogsFolder;

                // An empty app-data root ends startup silently; no logger has been created at this
                // point.
                if (string.IsNullOrEmpty(appDataRoot))
                {
                        return;
                }

                // AppData creates the application log on its own, outside the four loggers that
                // InitLogEngine manages, so it is flushed separately in the finally block.
                ITaskLogger applicationLogger = appData.CreateAppLogger(Program.applicationLogName);

                Program.InitLogEngine(appData.AppDataRootFolder);

                // Everything from here runs inside try/finally, so the loggers are flushed whether
                // the controller's Run returns or throws.
                try
                {
                        SetUnhandledExceptionHandlers(applicationLogger);

                        applicationLogger.LogMessage(FeaturesManager.FeatureFilePath);
                        applicationLogger.LogMessage("Starting application.");
                        applicationLogger.LogMessage("Virtual CPU count: {0}",
                                                                ComputerConfiguration.CoreCount);
                        applicationLogger.LogMessage("Worker processor affinity mask: {0:X}",
                                                                ComputerConfiguration.WorkerAffinityMask);
                        applicationLogger.LogMessage(
                                "Application folder {0}", CurrentFolder.ApplicationFolder);
                        applicationLogger.LogMessage(
                                "Application executable folder {0}",
                                CurrentFolder.ApplicationExecutableFolder);

                        applicationLogger.LogMessage("Setting privileges");
                        // Runs before the app-data root and the controller are set up, so work
                        // they start already has whichever privileges were granted.
                        SetAllPrivilegies();

                        applicationLogger.LogMessage("Setting application root folder");
                        AppDataHelper.SetAppDataRootFolder(appData.AppDataRootFolder,
                                SqliteDatabaseInstance.DefaultDataModelRootFolder, false);

                        applicationLogger.Trace("Application resources folder {0}",
                                AppDataHelper.ResourcesFolder);

                        applicationLogger.Trace("Application options folder {0}",
                                AppDataHelper.OptionsStorageDirectory);
                                
                        // Runs after SetAppDataRootFolder, which sets where options live, and
                        // before the controller exists.
                        Program.CheckAndRunSafeModeActions(applicationLogger);                        

                        applicationController =
                                new ApplicationController(applicationLogger);
                        applicationController.Run();
                }
                finally
                {
                        applicationLogger.Flush();
                        Program.DisposeLogEngine();
                }
        }

        private static bool IsAdministrator()
        {
                // The policy has to be set before Thread.CurrentPrincipal is read, so that the
                // principal is a WindowsPrincipal and the cast holds. Under UAC an administrator
                // running without elevation is not in the Administrator role, so this returns
                // false.
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                var windowsPrincipal = (WindowsPrincipal) Thread.CurrentPrincipal;
                return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Counts synchronous UI invokes that are currently waiting; it is only read when a timeout
        /// is logged.
        /// </summary>
        private static long invokesInProgress;

        /// <summary>
        /// With no controller or an initialized view, the delegate runs at once on the calling
        /// thread; with a disposed view it is dropped. Otherwise, if the UI invoker needs
        /// marshalling, async queues the delegate with BeginInvoke and returns, while sync waits on
        /// the result handle, up to maxUiSyncTimeMs when killByTimeout is set. Example: with
        /// killByTimeout and a UI thread busy for 25 s, the wait ends at 20 s, three lines are
        /// logged, and the caller goes on while the delegate still runs later.
        /// </summary>
        private static void MainWindowInvoke(NoParametersDelegate delegateToInvoke, bool async,
                                             bool killByTimeout)
        {
                if (applicationController == null || applicationController.IsViewInitialized)
                {
                        delegateToInvoke();
                        return;
                }

                if (applicationController == null || applicationController.IsViewDisposed)
                {
                        //если закрыли MainForm, но нужно доделать таски
                        return;
                }

                try
                {
                        ExceptionHelper.SafeUIHandler(
                                delegate
                                        {
                                                ISynchronizeInvoke invoker = ApplicationController.SynchronizeInvoke;

                                                // No view yet (before Run shows the wizard): nothing to
                                                // marshal to, so it runs here like below.
                                                if (invoker != null && invoker.InvokeRequired)
                                                {
                                                        if (async)
                                                        {
                                                                invoker.BeginInvoke(delegateToInvoke, null);
                                                        }
                                                        else
                                                        {
                                                                try
                                                                {
                                                                        invokesInProgress++;
                                                                        // Using BeginInvoke plus a wait on its handle,
                                                                        // rather than Invoke, lets the timeout cut the wait
                                                                        // short; the queued delegate is not cancelled when
                                                                        // that happens.
                                                                        var asyncResult = invoker.BeginInvoke(delegateToInvoke, null);

                                                                        bool isFinished = killByTimeout
                                                                                                  ? asyncResult.AsyncWaitHandle.WaitOne(maxUiSyncTimeMs)
                                                                                                  : asyncResult.AsyncWaitHandle.WaitOne();
                                                                        if (!isFinished)
                                                                        {
                                                                                var globalLog = GlobalLog;
                                                                                if (globalLog != null)
                                                                                {
                                                                                        globalLog.LogMessage(
                                                                                                "Long wait in UI - timeout exceeded {0}",
                                                                                                delegateToInvoke);
                                                                                        globalLog.LogMessage("Pending synchorinization methods count: {0}", invokesInProgress);
                                                                                        globalLog.LogMessage("Happens at: {0}",
                                                                                                   Environment.StackTrace);
                                                                                }
                                                                        }
                                                                }
                                                                finally
                                                                {
                                                                        // Decremented in finally so that an exception from
                                                                        // BeginInvoke or the wait doesn't leave the count
                                                                        // raised.
                                                                        invokesInProgress--;
                                                                }
                                                        }
                                                }
                                                else
                                                {
                                                        // Calls directly when no marshalling is needed; a
                                                        // synchronous BeginInvoke-and-wait from the UI
                                                        // thread onto itself would block the very thread
                                                        // that has to run it.
                                                        delegateToInvoke();
                                                }
                                        });
                }
                catch (ObjectDisposedException)
                {
                        //could be disposed at the moment
                }
        }

        /// <summary>
        /// Never applies the timeout: a synchronous call waits for the UI thread however long it
        /// takes.
        /// </summary>
        internal static void MainWindowInvoke(NoParametersDelegate delegateToInvoke, bool async)
        {
                MainWindowInvoke(delegateToInvoke, async, false);
        }

        /// <summary>
        /// Synchronous with no timeout, so a value the delegate assigns, as
        /// AsyncHelper.ExecuteWithModalNotification relies on, is set by the time this returns,
        /// unless the view was disposed and the delegate was dropped.
        /// </summary>
        internal static void MainWindowInvoke(NoParametersDelegate delegateToInvoke)
        {
                MainWindowInvoke(delegateToInvoke, false);
        }

        /// <summary>
        /// Wraps the delegate in ExceptionHelper.SafeLoggedHandler before the synchronous invoke,
        /// passing an empty delegate as its second argument.
        /// </summary>
        internal static void MainWindowInvokeSafeLogged(NoParametersDelegate delegateToInvoke)
        {
                MainWindowInvoke(
                        delegate
                                {
                                        ExceptionHelper.SafeLoggedHandler(
                                                delegate
                                                        {
                                                                delegateToInvoke();
                                                        },
                                                delegate
                                                        {
                                                        });
                                }, false);
        }

        internal static void ShowAddDatasourceWizard(AcquisitionWizardOptions wizardOptions)
        {
        }

        /// <summary>
        /// Safely shows an error in the main window in a synchronous manner 
        /// </summary>
        /// <param name="logger">Logger to write an exception</param>
        /// <param name="exception">The exception to show</param>
        internal static void SafeShowError(ITaskLogger logger, object exception)
        {
                MainWindowInvoke(delegate { ShowError(logger, exception); });
        }

        /// <summary>
        /// A RecoverableException is only logged, and only when a logger is given. Anything else is
        /// cast to Exception, shown in a modal fatal-error dialog owned by MessageBoxParentWindow,
        /// and followed by Exit once the dialog closes.
        /// </summary>
        private static void ShowError(IBasicLogger logger, object exception)
        {
                var recoverableException = exception as RecoverableException;
                if (recoverableException != null)
                {
                        if (logger != null)
                        {
                                logger.LogMessage(ExceptionHelper.FormatException(recoverableException));
                        }
                }
                else
                {
                        using (var errorForm = new ShowErrorForm((Exception)exception, ErrorType.Fatal))
                        {
                                errorForm.ShowDialog(MessageBoxParentWindow);
                                Exit();
                        }
                }
        }

        private static void OnUnhandledException(ITaskLogger applicationLogger, object sender,
                                                 UnhandledExceptionEventArgs e)
        {
                // Ignores every InvalidOperationException, so only the remaining ones reach
                // ShowError.
                if (e.ExceptionObject == null || e.ExceptionObject is InvalidOperationException)
                {
                        return;
                }

                // Passing true means a thread that must marshal queues the dialog and keeps going
                // instead of blocking on the UI thread.
                MainWindowInvoke(
                        delegate { ShowError(applicationLogger, e.ExceptionObject); },
                        true);
        }

        private static void OnApplicationThreadException(ITaskLogger applicationLogger, object sender,
                                                         ThreadExceptionEventArgs e)
        {
                // Uses the same filter as OnUnhandledException: null and InvalidOperationException
                // are ignored.
                if (e.Exception == null || e.Exception is InvalidOperationException)
                {
                        return;
                }

                // ThreadException is raised on the UI thread, so ShowError is called directly
                // without marshalling.
                ShowError(applicationLogger, e.Exception);
        }

        public static void AnalyzeDataAfterAcquire(AcquisitionWizard wizard, BaseTask imagingTask)
        {
        }
}
