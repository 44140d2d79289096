/*
 * Starts the agent from three arguments: port, program path and case path. It initializes the data
 * layers and the log, then listens for a command connection on all interfaces. The accept callback
 * runs that session on a pool thread while Main polls TimeToDispose once a second. When the
 * session ends, Main unmounts every volume and stops the command listener. Any unhandled exception
 * ends the process with exit code -1.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Fennetor.IO.Server;

namespace ImdiskAgent
{
    internal class Program
    {
        private static IoCommandListener cmdListener;
        /// <summary>
        /// Volatile so the polling loop in Main sees the write made on the session's thread.
        /// </summary>
        internal volatile static bool TimeToDispose = false;
        private const int mainThreadDisposeFlagCheckInterval = 1000;
        private const int ImDiskAgentNumberOfArguments = 3;

        internal static TaskLogger Logger { get; private set; }

        public static void Main(string[] args)
        {
            // Fewer than three arguments end the program silently, before any logger exists.
            if (args == null || args.Length < ImDiskAgentNumberOfArguments)
            {
                return;
            }
            SetUnhandledExceptionHandlers();
            // Surrounding quotes, apostrophes and spaces are stripped, so a quoted path arrives
            // bare.
            string programPath = args[1].Trim(new[] { '\"', '\'', ' ' });
            string casePath = args[2].Trim(new[] { '\"', '\'', ' ' });
            Fennetor.IO.Configuration.InitializeAppLayer(programPath, casePath, false);

            var logFolder = Fennetor.IO.Directory.EnsureExistence(Fennetor.IO.Path.Combine(programPath, "Logs"));
            var tmpLogger = new TaskLogger(logFolder, "ImdiskAgent");
            Logger = tmpLogger;

            // Disposing the logger flushes queued messages, including those logged before an early
            // return.
            using (tmpLogger)
            {
                try
                {
                    Fennetor.IO.Configuration.InitializeCaseDataLayer(programPath, Logger, false);
                    Fennetor.IO.DiskImageStorage.Initialize();
                    int port;
                    if (!int.TryParse(args[0], out port))
                    {
                        Logger.LogMessage("ImdiskAgent: Invalid port number");
                        return;
                    }

                    // start listener
                    cmdListener = new IoCommandListener(System.Net.IPAddress.Any, port);
                    cmdListener.Start();
                    Logger.LogMessage("ImdiskAgent listener started");

                    Logger.LogMessage("ImdiskAgent is waiting for connection");
                    TimeToDispose = false;
                    // Only this one accept is ever issued, so the agent serves a single command
                    // connection per run.
                    cmdListener.BeginAcceptTcpClient(
                        AcceptClientCallback,
                        cmdListener);
                    try
                    {
                        while (!TimeToDispose)
                        {
                            Thread.Sleep(mainThreadDisposeFlagCheckInterval);
                        }
                        // Runs after the session ends and unmounts whatever volumes are still
                        // registered.
                        if (!ImdiskAgentCmdProcessor.ProcessCloseImdiskCommand())
                        {
                            Logger.LogError("Some errors happens during ImdiskAgent dispose");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex.ToString());
                    }
                    finally
                    {
                        Logger.LogMessage("ImdiskAgent is stoping");
                        cmdListener.Stop();
                        Logger.LogMessage("ImdiskAgent stoped");
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("Unexpected problem", ex);
                }
            }
        }

        private static void AcceptClientCallback(IAsyncResult ar)
        {
            var listener = (IoCommandListener)ar.AsyncState;
            try
            {
                // If Stop runs before a client connects, EndAcceptTcpClient throws
                // ObjectDisposedException, which is ignored below.
                var tcpClient = listener.EndAcceptTcpClient(ar);
                // Runs the whole session on this callback thread and returns only after the
                // connection closes.
                ImdiskAgentCmdProcessor.HandleClientComm(listener, tcpClient);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static void SetUnhandledExceptionHandlers()
        {
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject == null)
            {
                return;
            }
            // Exits with code -1 for any non-null exception object, bypassing the normal shutdown
            // path.
            Environment.Exit(-1);
        }
    }
}
