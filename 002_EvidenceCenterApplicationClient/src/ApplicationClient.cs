/*
 * Runs work in a separate child process and talks to it over a named pipe. On the parent side,
 * ApplicationPipeServer creates a named server channel and launches the client executable with the
 * pipe name and flags. It waits for the connection, sends an initializer and waits for a job-ready
 * signal, then sends tasks and pumps incoming messages until the task finishes or cancellation
 * gives up. On the child side, ApplicationPipeClient connects to the pipe named by its id,
 * completes a handshake, then exchanges commands and protobuf objects. PipeStreamHelper supplies
 * both framings: fixed 64-byte command frames, and base-128 length-prefixed protobuf objects.
 */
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
    /// <summary>
    /// ICancelable that never cancels: ProcessCancel does nothing, so WaitOrCancel simply waits on
    /// the pipe's wait handle until the I/O completes, and RequestCancel hands back no event.
    /// </summary>
    public sealed class CancelableStub : ICancelable
    {
        public System.Threading.ManualResetEvent RequestCancel()
        {
            return null;
        }

        public void ProcessCancel()
        {
        }
    }

    public sealed class ApplicationPipeClient : IDisposable
    {
        public const string Name = "ApplicationClient.exe";

        /// <summary>
        /// Set to null by Dispose, after which ConnectionEstablished reports false and the command
        /// helpers return false instead of using it.
        /// </summary>
        private NamedPipeClientStream clientStream;
        private readonly string id;
        /// <summary>
        /// Passed to every command read and write, so client-side pipe waits are never interrupted
        /// by cancellation.
        /// </summary>
        private readonly ICancelable cancelable = new CancelableStub();
        /// <summary>
        /// Milliseconds that Connect waits for the parent's server pipe before throwing.
        /// </summary>
        const int parentProcessConnectionTimeout = 1000;

        static ITaskLogger Logger
        {
            get
            {
                return ApplicationEnvironment.GlobalLog;
            }
        }

        public bool HideConsole
        {
            get;
            set;
        }

        /// <summary>
        /// The handshake must complete inside the constructor or the stream is disposed, so callers
        /// check ConnectionEstablished rather than catching exceptions. Any exception from
        /// connecting or exchanging commands is caught here, including a Connect timeout after 1000
        /// ms.
        /// </summary>
        public ApplicationPipeClient(string id)
        {
            this.id = id;
            clientStream = new NamedPipeClientStream(".", id, PipeDirection.InOut);
            try
            {
                if (!HideConsole)
                {
                    Console.WriteLine("[{0}] Attempting to connect to the parent process", id);
                }
                clientStream.Connect(parentProcessConnectionTimeout);

                if (!HideConsole)
                {
                    Console.WriteLine("[{0}] Connected", id);
                }
                // ReadMode can only be set on a connected pipe, so this must follow Connect;
                // message mode makes each 64-byte command frame arrive as one read.
                clientStream.ReadMode = PipeTransmissionMode.Message;
                if (!HideConsole)
                {
                    Console.WriteLine("[{0}] Client read mode set", id);
                }
                string shakeResponse;
                // Short-circuit order matters: if sending HAND_SHAKE fails no read is attempted,
                // and if either step fails the stream is dropped.
                if (!PutCmdInPipe("HAND_SHAKE") || !GetCmdFromPipe(out shakeResponse))
                {
                    Dispose();
                    return;      
                }
                // Only an exact, case-sensitive match with the expected reply keeps the
                // connection; any other reply falls through to Dispose.
                if ("1234567890apphand".Equals(shakeResponse))
                {
                    return;
                }
                Dispose();
            }
            catch (Exception)
            {
                if (!HideConsole)
                {
                    Console.WriteLine("[{0}] Cannot connect to the parent process", id);
                }
                Dispose();
            }
        }

        /// <summary>
        /// Reads one base-128 length-prefixed protobuf object of type T; it returns false when the
        /// pipe is not connected or deserialization throws.
        /// </summary>
        bool GetObjFromPipe<T>(out T obj)
        {
            return clientStream.GetObjFromPipe(out obj);
        }

        /// <summary>
        /// Counterpart of PipeStreamHelper.PutObjWithUnknownType: first resolves the runtime type
        /// from the code base and type name that were sent, then obtains a deserializer method for
        /// that type and uses it to read the object itself. All three reads must happen in this
        /// order, or the pipe stream falls out of step with the writer.
        /// </summary>
        internal bool GetObjWithUnknownType<T>(out T obj)
        {
            Type objType;
            if (!GetTypeFromPipe(out objType))
            {
                obj = default(T);
                return false;
            }

            MethodInfo deserializerMethod;
            if (!Fennetor.Core.IPC.Helpers.SerializerHelper.GetDeSerializerForType(objType, out deserializerMethod))
            {
                Logger.LogError("Cannot create de-serializer for {0}", objType);
                obj = default(T);
                return false;
            }

            if (DeserializeByMethod(deserializerMethod, out obj))
            {
                return true;
            }
            // obj has already been set to default by the deserializing helper on this path.
            Logger.LogError("Deserialization failed");
            return false;
        }

        /// <summary>
        /// Expects two length-prefixed strings in this order: the assembly code base, then the
        /// type's full name.
        /// </summary>
        internal bool GetTypeFromPipe(out Type type)
        {
            string codeBase;
            if (!GetObjFromPipe(out codeBase))
            {
                type = null;
                return false;
            }

            string typeFullName;
            if (!GetObjFromPipe(out typeFullName))
            {
                type = null;
                return false;
            }

            try
            {
                // The calling assembly is used as is when its code base matches, ignoring case;
                // another assembly is loaded only when the code bases differ.
                var assembly = Assembly.GetCallingAssembly();
                // ignore error when loading assemblies from different sources with the same culture code base name
                if (!assembly.CodeBase.Equals(codeBase, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Loading is limited to files under the application base directory; see
                    // IsInApplicationFolder.
                    if (!IsInApplicationFolder(codeBase))
                    {
                        type = null;
                        Logger.LogError("Assembly {0} is outside the application folder", codeBase);
                        return false;
                    }
                    assembly = Assembly.LoadFrom(codeBase);
                }
                // With throwOnError false a missing type gives null rather than an exception,
                // which becomes a false return.
                type = assembly.GetType(typeFullName, false); // assembly must contain type
                return type != null;
            }
            catch
            {
                type = null;
                Logger.LogError("Type {0} can not be found", typeFullName);
            }
            return false;
        }

        static bool IsInApplicationFolder(string codeBase)
        {
            Uri uri;
            if (!Uri.TryCreate(codeBase, UriKind.Absolute, out uri) || !uri.IsFile || uri.IsUnc)
            {
                return false;
            }
            var baseFolder = System.IO.Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            if (!baseFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += System.IO.Path.DirectorySeparatorChar;
            }
            var fullPath = System.IO.Path.GetFullPath(uri.LocalPath);
            return fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }

        internal bool PutObjInPipe<T>(T obj)
        {
            if (clientStream == null)
            {
                return false;
            }

            return clientStream.PutObjInPipe(obj);
        }

        /// <summary>
        /// HideConsole travels to the helper, which stores it in a static field shared by every
        /// pipe in the process.
        /// </summary>
        internal bool PutCmdInPipe(string cmd)
        {
            return clientStream != null && clientStream.PutCmdInPipe(cancelable, cmd, HideConsole);
        }

        internal bool GetCmdFromPipe(out string cmd)
        {
            if (clientStream != null)
            {
                return clientStream.GetCmdFromPipe(cancelable, out cmd);
            }
            cmd = String.Empty;
            return false;
        }

        // true if connection to IPC channel established
        public bool ConnectionEstablished
        {
            get
            {
                return clientStream != null && clientStream.IsConnected;
            }
        }

        /// <summary>
        /// Reads the next object by invoking the given deserializer method; result is default
        /// whenever false is returned.
        /// </summary>
        bool DeserializeByMethod<T>(MethodInfo deserializer, out T result)
        {
            if (clientStream != null)
            {
                return clientStream.GetObjFromPipeWithCustomSerializer<T>(deserializer, out result);
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Sends the acknowledgment command; like every command it must fit the 64-byte frame,
        /// which leaves room for 30 characters. Ok_R_Ok takes 4 + 7 × 2 = 18 bytes.
        /// </summary>
        public bool PutOk()
        {
            return PutCmdInPipe("Ok_R_Ok");
        }

        /// <summary>
        /// Safe to call more than once: after the first call the field is null and the method
        /// returns early. The using statement captures the stream before the field is cleared, so
        /// the stream is still disposed after Close.
        /// </summary>
        public void Dispose()
        {
            using (clientStream)
            {
                if (clientStream == null)
                {
                    return;
                }
                clientStream.Close();
                clientStream = null;
            }
        }

        /// <summary>
        /// Writes data with the given serializer method; false if that method is null or throws.
        /// </summary>
        public bool PutObjInPipeWithCustomSerializer<T>(MethodInfo serializer, T data)
        {
            return clientStream.PutObjInPipeWithCustomSerializer(serializer, data);
        }
    }

    /// <summary>
    /// Parent side of the channel. Start launches and initializes the child and must succeed before
    /// ScheduleAndRunTask, which relies on serverChannel and serverCmdListener. Dispose kills the
    /// child and closes the channel.
    /// </summary>
    public sealed class ApplicationPipeServer : IDisposable
    {

        /// <summary>
        /// ConnectionEstablished only tests this for null, so it is true from the moment Start
        /// creates the channel until Dispose clears it.
        /// </summary>
        Fennetor.Core.IPC.Transport.Channel serverChannel;
        /// <summary>
        /// Receives decoded messages from the channel and exposes the signals (ChannelConnected,
        /// JobReady) and events that Start and ScheduleAndRunTask wait on.
        /// </summary>
        ServerSideListener serverCmdListener;

        Process clientProcess;
        readonly ITaskLogger taskLogger;
        readonly ICancelable cancelable;
        readonly string pipeName;
        readonly int clientTimeout;
        readonly string applicationTitle;
        readonly IProcessInitializable initializer;

        /// <summary>
        /// Integer payload written into every TaskCancelRequest message.
        /// </summary>
        const int cancelRequestPacket = 0x00010101;

        /// <summary>
        /// Read from this process's own command line, ignoring case. -trace makes Start append the
        /// quoted application title to the child's arguments. -show-console keeps the child's
        /// window and omits the trailing true argument.
        /// </summary>
        bool showTaskNameInCmd = Environment.GetCommandLineArgs().Any((param) => { return param.Equals("-trace", StringComparison.InvariantCultureIgnoreCase); });
        bool showConsole = Environment.GetCommandLineArgs().Any((param) => { return param.Equals("-show-console", StringComparison.InvariantCultureIgnoreCase); });

        public event OnProgress ProgressInfo;
        public event OnData CustomDataReady;
        public event OnUpdate Update;

        public ApplicationPipeServer(IProcessInitializable initializer, ITaskLogger taskLogger, ICancelable cancelable, string pipeName, int clientTimeout, string applicationTitle = "")
        {
            this.initializer = initializer;
            this.taskLogger = taskLogger;
            this.cancelable = cancelable;
            this.pipeName = pipeName;
            this.clientTimeout = clientTimeout;
            this.applicationTitle = applicationTitle;
        }

        public bool ConnectionEstablished
        {
            get 
            {
                return serverChannel!=null;
            }
        }

        /// <summary>
        /// Signals that the current task is done; set by the completion handlers wired in
        /// SetTaskRelatedHandlers, reset before each task and polled by ScheduleAndRunTask.
        /// </summary>
        ManualResetEvent taskFinishedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Returns false after disposing everything on any failure or ordinary exception.
        /// CancelRequestedException, which can come from the cancel check in the job-ready loop, is
        /// rethrown without disposing, so in that case the caller owns cleanup.
        /// </summary>
        public bool Start(bool optimizeWorker = true)
        {
            try
            {
                serverCmdListener = new ServerSideListener(taskLogger);
                serverChannel = Fennetor.Core.IPC.Transport.Channel.CreateNamedServer(pipeName, serverCmdListener, taskLogger);

                clientProcess = new Process
                {
                    StartInfo = { FileName = Fennetor.IO.Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, @"ApplicationClient.exe") }
                };

                // Argument order: pipe name first, then optional flags, then the optional quoted
                // title, then true when the console is hidden. Example: pipe p1 in embedded mode
                // without trace flags and with no console gives "p1 --embedded true".
                var commandLineBuilder = new StringBuilder(pipeName);
                if(EvidenceCenter.Base.Helpers.EmbeddedHelper.EmbeddedMode)
                {
                    commandLineBuilder.AppendFormat(" {0}", "--embedded");
                }

                if(EvidenceCenter.Base.Helpers.CommandLineHelper.HasParameter("-trace"))
                {
                    commandLineBuilder.AppendFormat(" {0}", "-trace");
                }

                if(EvidenceCenter.Base.Helpers.CommandLineHelper.HasParameter("-trace-versatile"))
                {
                    commandLineBuilder.AppendFormat(" {0}", "-trace-versatile");
                }

                var traceEvent = EvidenceCenter.Base.Helpers.CommandLineHelper.GetParameterValue("-trace-event");
                if(!String.IsNullOrEmpty(traceEvent))
                {
                    commandLineBuilder.AppendFormat(" {0}={1}", "-trace-event", traceEvent);
                }

                if (showTaskNameInCmd && !string.IsNullOrEmpty(applicationTitle))
                {
                    commandLineBuilder.AppendFormat(" \"{0}\"", applicationTitle);
                }
                if (!showConsole)
                {
                    commandLineBuilder.AppendFormat(" true");
                }
                clientProcess.StartInfo.Arguments = commandLineBuilder.ToString();
                
                clientProcess.StartInfo.UseShellExecute = false;
                if (!showConsole)
                {
                    clientProcess.StartInfo.CreateNoWindow = true;
                    clientProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                // A false return means no process was started; exceptions from Start fall to the
                // catch-all below and also give false.
                if (!clientProcess.Start())
                {
                    Dispose();
                    return false;
                }
                // Pinning the child to the worker affinity mask is best effort; a failure is only
                // traced and Start continues.
                if (optimizeWorker)
                {
                    try
                    {
                        clientProcess.ProcessorAffinity = EvidenceCenter.Base.Hardware.ComputerConfiguration.WorkerAffinityMask;
                    }
                    catch(Exception e)
                    {
                        taskLogger.Trace("Process affinity cannot be change: {0}",e);
                    }
                }
                // After the child connects, the first received message must succeed and the
                // listener must signal ChannelConnected within clientTimeout.
                serverChannel.ConnectSync(clientTimeout);
                if (!serverChannel.Recieve())
                {
                    taskLogger.LogError("First client response failed");
                    Dispose();
                    return false;
                }      

                var recievedInfo = serverCmdListener.ChannelConnected.WaitOne(clientTimeout);
                if (!recievedInfo)
                {
                    taskLogger.LogError("Cannot establish connection with the client service");
                    Dispose();
                    return false;
                }

                var msgProcessInitializable = new Fennetor.Core.IPC.Message(Fennetor.Core.IPC.MessageType.ProcessInitializable);

                // The initializer carries the parent's log file path, so it is set before
                // serialization.
                initializer.LogFile = taskLogger.LogFile;
                if (!msgProcessInitializable.WriteProtoObject(initializer))
                {
                    Dispose();
                    return false;
                }
                // Passing initializer to the child process
                if (!serverChannel.Send(msgProcessInitializable))
                {
                    taskLogger.LogError("Cannot pass initializer to the child process");
                    Dispose();
                    return false;
                }

                // Up to 1800 rounds; each checks cancellation (which may throw), receives one
                // message, and waits up to 1000 ms for JobReady. That gives the child at least
                // about 30 minutes to report that its job has started.
                int maxWaitCount = 1800;
                for (var i = 0; i < maxWaitCount; ++i)
                {                
                    cancelable.ProcessCancel();

                    if (!serverChannel.Recieve())
                    {
                        taskLogger.LogError("Seems job object is not sent or properly retrieved");
                        Dispose();
                        return false;
                    }

                    if (serverCmdListener.JobReady.WaitOne(1000))
                    {
                        break;
                    }
                    taskLogger.Trace("Still waiting for the job started response");
                }

                // A zero-timeout check tells a loop that ended by break, with JobReady signalled,
                // from one that ran out of rounds.
                if (!serverCmdListener.JobReady.WaitOne(0))
                {
                    taskLogger.LogError("Job is not started on the child process");
                    Dispose();
                    return false;
                }

                taskLogger.Trace("Child process properly initialized");
            }
            catch (CancelRequestedException)
            {
                throw;
            }
            catch
            {
                Dispose();
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// using disposes the Process handle on every path, including when the process has already
        /// exited; Kill runs only for a live process. Errors, such as the process exiting between
        /// the check and Kill, are traced and not rethrown.
        /// </summary>
        void DisposeClientSafe()
        {
            if (clientProcess == null)
            {
                return;
            }
            try
            {
                using (clientProcess)
                {
                    if (clientProcess.HasExited)
                    {
                        return;
                    }
                    clientProcess.Kill();
                }
            }
            catch (Exception e)
            {
                taskLogger.Trace("Exception during Application Client dispose: {0}: {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// The channel object is disposed through the using statement while the field is cleared
        /// inside it, so a throwing Dispose still leaves the field null.
        /// </summary>
        void DisposeServerPipeSafe()
        {
            if (serverChannel == null)
            {
                return;
            }
            try
            {
                using (serverChannel)
                {
                    serverChannel = null;
                }
            }
            catch (Exception e)
            {
                taskLogger.Trace("Exception during Application server {0} dispose: {1}: {2}", pipeName, e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Kills the child before closing the channel, then drops all event subscribers so no
        /// further callbacks reach outside handlers. The finally block nulls both fields even if
        /// something above threw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                DisposeClientSafe();
                DisposeServerPipeSafe();

                ProgressInfo = null;
                CustomDataReady = null;
                Update = null;
            }
            catch
            {
            }
            finally
            {
                clientProcess = null;
                serverChannel = null;
            }
        }

        /// <summary>
        /// Turns the CancelRequestedException thrown by ProcessCancel into true; any other
        /// exception still propagates.
        /// </summary>
        bool IsCancelRequested()
        {
            try
            {
                cancelable.ProcessCancel();
                return false;
            }
            catch (CancelRequestedException)
            {
                return true;
            }
        }

        /// <summary>
        /// Connects listener events to this object's public events, but only those with subscribers
        /// at the moment of the call. Progress and custom-data callbacks swallow every exception,
        /// so a failing handler cannot break the message pump. ScheduleAndRunTask clears these
        /// wirings in its finally block after each task.
        /// </summary>
        void SetTaskRelatedHandlers(IApplicationWorker worker)
        {
            // prepare server side to receive progress calls
            if (ProgressInfo != null)
            {
                serverCmdListener.ProgressRecieved += new ServerSideListener.OnProgressRecieved((op, percent) =>
                    {
                        try
                        {
                            ProgressInfo(op, percent);
                        }
                        catch (CancelRequestedException) // WARNING: according to contract all user defined events should not throw any exceptions
                        {
                        }
                        catch
                        {
                        }
                    });
            }

            if (Update != null)
            {
                serverCmdListener.UpdateProfile += new ServerSideListener.OnProfileUpdateRequired(profileId =>
                {
                    // Looks up the profile by the received id; an id that resolves to nothing is
                    // ignored and Update is not raised.
                    var profile = (IProfile)EvidenceCenter.Base.ApplicationEnvironment.ObjectModelFabric.RetrieveObject(KeyAbstractionType.Profile, profileId, -1);
                    if(profile == null)
                    {
                        return;
                    }
                    Update(profile);
                });
            }

            if (CustomDataReady != null)
            {
                serverCmdListener.CustomDataRecieved += new ServerSideListener.OnCustomDataRecieved((data) =>
                {
                    try
                    {
                        CustomDataReady.Invoke(this, data);
                    }
                    catch(CancelRequestedException) // WARNING: according to contract all user defined events should not throw any exceptions
                    {
                    }
                    catch
                    {
                    }
                });
            }

            // Completion is signalled in one of two ways. With CloseProcessOnComplete, the child's
            // before-close message is answered with BeforeTaskClosedResponse and then marks the
            // task finished. Otherwise a TaskFinished handler is installed, but only if none is
            // assigned yet.
            if (worker.CloseProcessOnComplete)
            {
                //if worker doesn't know exactly when client process should be closed we use closing message
                serverCmdListener.BeforeProcessClose += new ServerSideListener.OnBeforeProcessClose(() =>
                {
                    var closingMessageRequest = new Fennetor.Core.IPC.Message(Fennetor.Core.IPC.MessageType.BeforeTaskClosedResponse);
                    serverChannel.Send(closingMessageRequest);
                    taskFinishedEvent.Set();
                });
            }
            else if(serverCmdListener.TaskFinished == null)
            {
                serverCmdListener.TaskFinished = new ServerSideListener.OnTaskFinished(() =>
                {
                    taskFinishedEvent.Set();
                });
            }
        }

        /// <summary>
        /// Sends the task, then pumps messages. Each round waits up to 1 s for completion, checks
        /// for cancellation and receives one message. The first detected cancel sends
        /// TaskCancelRequest, and each later round that still sees the cancel raises a counter.
        /// Example: a cancel first seen in round 3 sends the request, and rounds 4 to 9 raise the
        /// counter to 6. After one more 1 s wait the loop exits and the method returns true,
        /// whether or not the child finished.
        /// </summary>
        public bool ScheduleAndRunTask(IApplicationWorker task)
        {
            var taskDataMessage = new Fennetor.Core.IPC.Message(Fennetor.Core.IPC.MessageType.Task);
            if (!taskDataMessage.WriteProtoObject(task))
            {
                taskLogger.LogError("Cannot serialize task into task message");
                return false;
            }


            if (!serverChannel.Send(taskDataMessage))
            {
                taskLogger.LogError("Cannot pass task to the child process");
                return false;
            }
                
            // Cleared so that a signal left over from a previous task does not end this one at
            // once.
            taskFinishedEvent.Reset();

            SetTaskRelatedHandlers(task);
            try
            {
                bool cancelProcessed = false;

                int cancelCounter = 6;
                int cancelInternalCounter = 0; // modify it under cancel check

                // The wait is evaluated first, so every round, including the one that ends on the
                // counter, can block for up to 1000 ms.
                while (!taskFinishedEvent.WaitOne(1000) && cancelInternalCounter < cancelCounter) 
                {
                    // this code is POSSIBLE trying to handle cancel requests gracefully
                    if (IsCancelRequested()) 
                    {
                        if (cancelProcessed)
                        {
                            cancelInternalCounter++;
                        }
                        else
                        {
                            cancelProcessed = true;
                            cancelInternalCounter = 0;
                            var cancelRequestMessage = new Fennetor.Core.IPC.Message(Fennetor.Core.IPC.MessageType.TaskCancelRequest);
                            // The message is sent only if the integer payload was written; failure
                            // of either step ends the task with false.
                            if (!cancelRequestMessage.WriteInt(cancelRequestPacket) || !serverChannel.Send(cancelRequestMessage))
                            {
                                return false;
                            }
                        }
                    }

                    // A failed receive, for example a broken pipe, ends the task with false.
                    if (!serverChannel.Recieve())
                    {
                        taskLogger.Trace("{0}: Error during pipe communication", pipeName);
                        return false;
                    }
                }

                if (cancelProcessed)
                {
                    if (taskFinishedEvent.WaitOne(0))
                    {
                        taskLogger.Trace("Cancelation verified and processed");
                    }
                }
            }
            catch (Exception e)
            {
                taskLogger.Trace("{0}: Error during task procession {1}", pipeName, e);
                return false;
            }
            finally
	        {
                // Runs on every exit from the try block, including the early returns, so handlers
                // from this task never see the next one.
                serverCmdListener.ResetTaskRelatedHandlers();
	        }
            taskLogger.Trace("{0}: Server finished task procession", pipeName);
            return true;
        }


    }

    /// <summary>
    /// Two wire formats over a pipe: commands in a fixed 64-byte frame holding a 4-byte character
    /// count followed by UTF-16 text, and objects as protobuf with a base-128 length prefix. The
    /// command methods block while polling for cancellation every 100 ms.
    /// </summary>
    static class PipeStreamHelper
    {
        /// <summary>
        /// UTF-16 uses two bytes per character, which GetCmdFromPipe relies on when it multiplies
        /// the count by 2.
        /// </summary>
        private static readonly Encoding encoding = Encoding.Unicode;
        const int cmdLength = 64;
        const int oneWaitTimeout = 100;
        const bool defaultSkipHideConsoleOption = false;
        /// <summary>
        /// Overwritten from the caller's flag on every command send and shared by every pipe stream
        /// in the process.
        /// </summary>
        static bool hideConsole = defaultSkipHideConsoleOption;

        /// <summary>
        /// The method is invoked statically with (stream, item, Base128), so it must match that
        /// parameter list; a null method or any exception gives false.
        /// </summary>
        public static bool PutObjInPipeWithCustomSerializer<T>(this PipeStream pipeStream, MethodInfo method, T dataItem)
        {
            if (method == null)
            {
                return false;
            }

            try
            {
                method.Invoke(null, new object[] { pipeStream, dataItem, ProtoBuf.PrefixStyle.Base128 });
                pipeStream.Flush();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Invoked statically with (stream, Base128), with the result cast to T. A null
        /// deserializer, a throwing invocation or a failed cast all give false with a default
        /// result.
        /// </summary>
        public static bool GetObjFromPipeWithCustomSerializer<T>(this PipeStream pipeStream, MethodInfo deserializer, out T result)
        {
            try
            {
                result = (T)deserializer.Invoke(null, new object[] { pipeStream, ProtoBuf.PrefixStyle.Base128 });
            }
            catch
            {
                result = default(T);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base-128 length prefix lets the reader find where each object ends in the byte
        /// stream; the flush makes the bytes available to the other side.
        /// </summary>
        public static bool PutObjInPipe<T>(this PipeStream pipeStream, T dataItem)
        {
            
            try
            {
                ProtoBuf.Serializer.SerializeWithLengthPrefix(pipeStream, dataItem, ProtoBuf.PrefixStyle.Base128); // normal way 
                pipeStream.Flush();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes three items in order: the assembly code base, the type's full name, then the
        /// object through a type-specific serializer. ApplicationPipeClient.GetObjWithUnknownType
        /// reads them back in the same order. obj must not be null, because GetType is called on it
        /// outside any try.
        /// </summary>
        internal static bool PutObjWithUnknownType<T>(this PipeStream pipeStream, T obj)
        {
            var objType = obj.GetType();
            if (!pipeStream.PutObjInPipe(objType.Assembly.CodeBase) || !pipeStream.PutObjInPipe(objType.FullName))
            {
                return false;
            }

            MethodInfo serializerMethod;
            if (!Fennetor.Core.IPC.Helpers.SerializerHelper.GetSerializerForType(objType, out serializerMethod))
            {
                return false;
            }

            if (!pipeStream.PutObjInPipeWithCustomSerializer(serializerMethod, obj))
            {
                return false;
            }

            return true;
        }

        
        public static bool GetObjFromPipe<T>(this PipeStream pipeStream, out T dataItem)
        {
            if (!pipeStream.IsConnected)
            {
                dataItem = default(T);
                return false;
            }
            try
            {
                dataItem = ProtoBuf.Serializer.DeserializeWithLengthPrefix<T>(pipeStream, ProtoBuf.PrefixStyle.Base128);// fails if client disconnects - we get pipe closed
                return true;
            }
            catch (Exception)
            {
                dataItem = default(T);
                return false;
            }
        }

        /// <summary>
        /// Starts an asynchronous write of one command frame and then blocks until it completes.
        /// EndWrite surfaces any write error, which becomes a false return.
        /// CancelRequestedException is rethrown so the caller can stop. Frame-building errors
        /// happen before the try and propagate.
        /// </summary>
        public static bool PutCmdInPipe(this PipeStream pipeStream, ICancelable cancelable, string cmd, bool forceHideConsole)
        {
            if (!pipeStream.IsConnected)
            {
                return false;
            }

            var asyncResult = PutCmdInPipeAsync(pipeStream, cmd, forceHideConsole);

            try
            {
                WaitOrCancel(asyncResult, cancelable);
                pipeStream.EndWrite(asyncResult);
                return true;
            }
            catch (CancelRequestedException)
            {
                throw;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Layout: bytes 0–3 hold the character count in machine byte order, then the UTF-16 bytes,
        /// and the rest stays zero. Example: HAND_SHAKE has 10 characters, so its 20 text bytes
        /// fill offsets 4–23. A command over 30 characters does not fit and Array.Copy throws.
        /// </summary>
        static IAsyncResult PutCmdInPipeAsync(this Stream pipeStream, string cmd, bool forceHideConsole)
        {
            hideConsole = forceHideConsole;

            var data = new byte[cmdLength];
            var pureData = encoding.GetBytes(cmd);
            var pureLength = BitConverter.GetBytes(cmd.Length);
            Array.Copy(pureLength,data , pureLength.Length);
            Array.Copy(pureData,0, data, pureLength.Length, pureData.Length);

            // The full 64 bytes are always written, matching the fixed-size read on the other end;
            // the callback flushes once the write completes.
            return pipeStream.BeginWrite(data, 0, data.Length, PutCmdAsyncCallback, pipeStream);
        }

        static void PutCmdAsyncCallback(IAsyncResult asyncResult)
        {
            ((PipeStream)asyncResult.AsyncState).Flush();
        }

        /// <summary>
        /// Reads one fixed 64-byte frame and decodes it only after the wait confirms the read
        /// completed. Example: a count of 10 in the first four bytes decodes 20 bytes starting at
        /// offset 4. A count larger than 30 makes GetString throw, which is caught and gives false
        /// with an empty command.
        /// </summary>
        public static bool GetCmdFromPipe(this PipeStream pipeStream, ICancelable cancelable, out string cmd)
        {
            if (!pipeStream.IsConnected)
            {
                cmd = string.Empty;
                return false;
            }

            var data = new byte[cmdLength];
            var asyncResult = pipeStream.BeginRead(data, 0, data.Length, GetCmdAsyncCallback, pipeStream);
            try
            {
                WaitOrCancel(asyncResult, cancelable);
                var length = BitConverter.ToInt32(data, 0);
                cmd = encoding.GetString(data, 4, length * 2);
                pipeStream.EndRead(asyncResult);
                return true;
            }
            catch (CancelRequestedException)
            {
                throw;
            }
            catch
            {
            }
            cmd = string.Empty;
            return false;
        }

        /// <summary>
        /// Returns only once the operation has completed, unless ProcessCancel throws first.
        /// Cancellation is checked before each wait of up to 100 ms, and a null cancelable simply
        /// waits.
        /// </summary>
        static void WaitOrCancel(IAsyncResult asyncResult, ICancelable cancelable)
        {
            while (!asyncResult.IsCompleted)
            {
                if(cancelable != null)
                {
                    cancelable.ProcessCancel();
                }
                if (asyncResult.IsCompleted)
                {
                    break;
                }
                if (asyncResult.AsyncWaitHandle.WaitOne(oneWaitTimeout))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Left empty because completion is observed through IsCompleted and the wait handle in
        /// WaitOrCancel.
        /// </summary>
        static void GetCmdAsyncCallback(IAsyncResult asyncResult)
        {
        }

    }
}
