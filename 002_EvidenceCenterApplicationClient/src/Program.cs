using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Pipes;
using System.Reflection;
using System.Diagnostics;

using EvidenceCenter.Base;

namespace EvidenceCenter.ApplicationClient
{
    class Program
    {
        static string pipeName;

        static void Main(string[] args)
        {
            if (args == null || !args.Any())
            {
                return;
            }

            pipeName = args[0];
            bool hideConsole = false;
            int argCount = args.Length;
            // Only the last argument is read as the hide flag; if it does not parse as a bool, the
            // console stays visible.
            if (argCount > 1)
            {
                bool.TryParse(args[argCount-1], out hideConsole);
            }
            var logger = new EvidenceCenter.Base.DebugConsoleLogger(!hideConsole);
            SetUnhandledExceptionHandlers();
            try
            {
                var listener = new TaskRunnerListener();
                logger.Trace("Creating pipe client for '{0}'", pipeName);
                using (var channel = Fennetor.Core.IPC.Transport.Channel.CreateClient(pipeName, listener, logger))
                {
                    if (channel == null)
                    {
                        return;
                    }
                    if (!channel.ConnectSync())
                    {
                        return;
                    }
                    using (var processMessage = new TaskMessageProcessor(pipeName, channel, logger))
                    {

                        listener.OnMessage += processMessage.OnMessage;

                        try
                        {
                            StartHeartBeatTimer(channel);
                            // The wait for initialization gives up after about 1800 one-second
                            // rounds. The wait for the ready-to-close signal below has no limit.
                            if (!RecieveAndWait(channel, processMessage.ProcessInitialized, "Waiting for a process to be initialized", logger, false, 1800))
                            {
                                return;
                            }

                            if (!RecieveAndWait(channel, processMessage.ProcessReadyToBeClosed, string.Empty, logger))
                            {
                                return;
                            }
                        }
                        finally
                        {
                            // The heartbeat stops before the closing exchange, so heartbeat sends
                            // never interleave with the before-close messages.
                            StopHeartBeatTime();
                        }

                        var closingMessageResponse = new Fennetor.Core.IPC.Message(Fennetor.Core.IPC.MessageType.BeforeTaskClosed);

                        if (!channel.Send(closingMessageResponse))
                        {
                            logger.Trace("Cannot send 'Before close' message");
                            return;
                        }

                        // At this point the server may already have closed the pipe, so a failed
                        // receive is logged as a trace and not as an error.
                        RecieveAndWait(channel, processMessage.ProcessCloseResponseRecieved, "Waiting 'close process responce'", logger, true);
                    }
                    logger.Trace("Process finished");
                }
            }
            catch(Exception e)
            {
                logger.LogError("Critical error happens: ", e);
            }
        }

        /// <summary>
        /// Each round pumps one receive and then waits up to one second for the event. With timeout
        /// -1 there is no limit; otherwise the wait fails once the counter passes the timeout.
        /// </summary>
        static bool RecieveAndWait(Fennetor.Core.IPC.Transport.Channel channel, ManualResetEvent eventToWait, string waitTraceMessage, ITaskLogger logger, bool serverCanBeClosedSafe = false, int timeout = -1)
        {
            var counter = 0;
            while (true)
            {
                if (!channel.Recieve())
                {
                    if (serverCanBeClosedSafe)
                    {
                        logger.Trace("Server is already disposed. Client also will be finished");
                    }
                    else
                    {
                        logger.LogError("Failed to retrieve server command");
                    }
                    return false;
                }
                if (eventToWait.WaitOne(1000))
                {
                    break;
                }

                if (timeout != -1)
                {
                    if (counter > timeout)
                    {
                        logger.LogError("Timeout riched and event is not yet fired");
                        return false;
                    }
                    counter++;
                }

                if (!string.IsNullOrEmpty(waitTraceMessage))
                {
                    logger.Trace(waitTraceMessage);
                }
            }

            return true;
        }


        static void SetUnhandledExceptionHandlers()
        {
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        /// <summary>
        /// The process exits with -1 after an unhandled exception. The error is logged and flushed
        /// first when a global log is available.
        /// </summary>
        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject;
            if (exception == null)
            {
                return;
            }

            var logger = EvidenceCenter.Base.ApplicationEnvironment.GlobalLog;
            if (logger == null)
            {
                Environment.Exit(-1);
                return;
            }
            logger.LogError("Unhandled exceptions {0}", exception.ToString());
            logger.Flush();
            Environment.Exit(-1);
        }

        static Base.Threading.ManualThreadTimer heartBeatTimer;
        const int heartBeatInterval = 10000;

        /// <summary>
        /// A second call while a timer exists does nothing.
        /// </summary>
        static void StartHeartBeatTimer(Fennetor.Core.IPC.Transport.Channel appClient)
        {
            if (heartBeatTimer != null)
            {
                return;
            }
            heartBeatTimer = new EvidenceCenter.Base.Threading.ManualThreadTimer(
                "Heart beat",
                OnHeartBeat,
                appClient,
                heartBeatInterval);
        }

        /// <summary>
        /// Expects StartHeartBeatTimer to have run; the timer is stopped before it is disposed.
        /// </summary>
        static void StopHeartBeatTime()
        {
            using (heartBeatTimer)
            {
                heartBeatTimer.Change(-1);
            }
            heartBeatTimer = null;
        }

        const int heartBeatHash = 0x00123456;

        /// <summary>
        /// The timer is stopped while a beat is being sent so that a slow send cannot overlap the
        /// next one. It is restarted in the finally block even when sending throws.
        /// </summary>
        static void OnHeartBeat(object state)
        {
            // A local copy is used because StopHeartBeatTime may clear the field while a callback
            // is running.
            var timer = heartBeatTimer;
            if (timer == null)
            {
                return;
            }
            try
            {
                timer.Change(-1);
                try
                {
                    var channel = (Fennetor.Core.IPC.Transport.Channel)state;
                    var getHeartBeatInitiallyMsg = new Fennetor.Core.IPC.Message(Fennetor.Core.IPC.MessageType.HeartBeat);
                    if (!getHeartBeatInitiallyMsg.WriteInt(heartBeatHash))
                    {
                        throw new Fennetor.IO.IOException("Heart beat info: BEC was detached");
                    }
                    if (!channel.Send(getHeartBeatInitiallyMsg))
                    {
                        throw new Fennetor.IO.IOException("Heart beat pipe: BEC was detached");
                    }
                }
                finally
                {
                    timer.Change(heartBeatInterval);
                }
            }
            catch (ObjectDisposedException)
            {
                // it can be thrown from ManualThreadTimer if timer was deleted
            }
        }
    }
}
