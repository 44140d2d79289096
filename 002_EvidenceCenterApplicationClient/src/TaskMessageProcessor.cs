/*
 * Runs inside the task process and answers control messages from the channel: Init builds and
 * initializes the process context, NewTask starts a worker, CancelTask asks it to cancel, and a
 * close response sets an event. Calls must come in order: the context from Init is handed to each
 * worker, so a NewTask before Init gives the worker a null context. A worker runs on a
 * long-running thread, and its progress, data and update events are forwarded as messages over the
 * same channel. When it ends, a FinishedTask message carries its status and the worker slot is
 * emptied so the next NewTask can run.
 */
namespace EvidenceCenter.ApplicationClient
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Fennetor.Core.IPC;
    using Fennetor.Core.IPC.Transport;
    using EvidenceCenter.Base;
    using Fennetor.IO;

    public sealed class TaskMessageProcessor : IDisposable
    {
        private Channel clientChannel;
        public ManualResetEvent ProcessInitialized = new ManualResetEvent(false);
        public ManualResetEvent ProcessReadyToBeClosed = new ManualResetEvent(false);
        public ManualResetEvent ProcessCloseResponseRecieved = new ManualResetEvent(false);
        private string pipeName;
        private ITaskLogger taskLogger;
        private IProcessInitializable processInitializer;
        private IApplicationWorker task;

        public TaskMessageProcessor(string pipeName, Channel clientChannel, ITaskLogger taskLogger)
        {
            this.pipeName = pipeName;
            this.clientChannel = clientChannel;
            this.taskLogger = taskLogger;
        }
        /// <summary>
        /// Returns false only when a handler fails; unrecognised types return true after the trace.
        /// </summary>
        public bool OnMessage(Message message)
        {
            var di = new DraftIterator(message);
            taskLogger.Trace("New control message recieved: {0}", message.Type);

            if (message.Type == MessageType.Init)
            {
                return OnInitProcess(di);
            }

            if (message.Type == MessageType.NewTask)
            {
                return OnNewTask(di);
            }

            if (message.Type == MessageType.CancelTask)
            {
                return OnCancel(di);
            }

            if (message.Type == MessageType.ProcessCloseResponse)
            {
                this.ProcessCloseResponseRecieved.Set();
            }

            return true;
        }

        private bool OnInitProcess(DraftIterator it)
        {
            // The payload is deserialized straight into the field through an out parameter, so the
            // field is overwritten even when the read fails.
            if (!it.ReadProtoObject(out this.processInitializer))
            {
                return false;
            }

            if (this.processInitializer == null)
            {
                taskLogger.LogError("Process initializer is incorrect");
                return false;
            }

            if (!this.processInitializer.Initialize())
            {
                taskLogger.LogError("Error during environment initialization");
                return false;
            }

            // From here on this processor logs to the global log set up during initialization, if
            // one exists.
            if (ApplicationEnvironment.GlobalLog != null)
            {
                this.taskLogger = ApplicationEnvironment.GlobalLog;
            }

            this.taskLogger.Trace("Process initialized");

            var resp = new Message(MessageType.Init);
            // The reply carries a fixed int; ServerSideListener sets JobReady on Init and does not
            // read it.
            resp.WriteInt(1118481);
            if (!this.clientChannel.Send(resp))
            {
                return false;
            }

            // Set only after the reply is sent, so a waiter is not released by a failed init.
            ProcessInitialized.Set();
            return true;
        }

        private bool OnNewTask(DraftIterator it)
        {
            IApplicationWorker newTask;
            if (!it.ReadProtoObject(out newTask))
            {
                return false;
            }

            // Returns true even when the task is ignored because another one is running.
            SetupEnvAndStartTask(newTask);

            return true;
        }

        private void SetupEnvAndStartTask(IApplicationWorker newTask)
        {
            // Claims the single worker slot atomically: newTask is stored only when the slot is
            // null, so two NewTask messages cannot both start.
            if (Interlocked.CompareExchange(ref this.task, newTask, null) != null)
            {
                taskLogger.Trace("Task is already running. New task {0} will be ignored", newTask.TaskName);
                return;
            }

            taskLogger.Trace("[{0}] Prepare to schedule task", this.pipeName);

            // Null data is dropped here instead of being sent.
            this.task.CustomDataReady += (sender, data) =>
            {
                if (data == null)
                {
                    return;
                }

                this.OnCustomDataReady(this.clientChannel, data);
            };
            this.task.ProgressInfo += (name, percents) => OnProgressInfoReady(this.clientChannel, name, percents);
            this.task.Update += (profile) => OnUpdateRequired(this.clientChannel, profile);

            // The worker gets the global logger, or this.taskLogger when Init found no GlobalLog.
            this.task.TaskLogger = ApplicationEnvironment.GlobalLog ?? this.taskLogger;
            this.task.ProcessContext = this.processInitializer;

            this.taskLogger.Trace("[{0}] Task is ready to start", this.pipeName);

            // The token is passed to the Task and cancelled when the worker throws
            // CancelRequestedException; that exception is caught inside the body.
            CancellationTokenSource cancellationToken = new CancellationTokenSource();
            // The body catches every exception and logs it, so failures end up in the log, and the
            // continuation below still runs.
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
            {
                try
                {
                    SetAppTitle(this.task);
                    task.Run();
                }
                catch (CancelRequestedException)
                {
                    this.taskLogger.Trace("Task cancelation requested");
                    cancellationToken.Cancel();
                }
                catch (Exception e)
                {
                    this.taskLogger.LogError("Error during process task execution", e);
                }
            }, cancellationToken.Token, TaskCreationOptions.LongRunning);


            // Runs once the task ends, whatever its status: logs it, lets the worker finalize,
            // then reports the status as an int in FinishedTask.
            t.ContinueWith((job) =>
            {
                try
                {
                    switch (job.Status)
                    {
                        case System.Threading.Tasks.TaskStatus.Faulted:
                            this.taskLogger.Trace("[{0}] Task failed", this.pipeName);
                            break;

                        case System.Threading.Tasks.TaskStatus.RanToCompletion:
                            this.taskLogger.Trace("[{0}] Task finished successfully", this.pipeName);
                            break;

                        case System.Threading.Tasks.TaskStatus.Canceled:
                            this.taskLogger.Trace("[{0}] Task canceled", this.pipeName);
                            break;
                    }

                    this.taskLogger.Trace("[{0}] Flushing db", this.pipeName);

                    this.task.Finalize(job.Status);

                    this.taskLogger.Trace("[{0}] All operations finished", this.pipeName);

                    var resp = new Message(MessageType.FinishedTask);
                    if (!resp.WriteInt((int)job.Status))
                    {
                        // If the status cannot be written, no message is sent, but the finally
                        // block still clears the slot.
                        return;
                    }

                    if (!clientChannel.Send(resp))
                    {
                        this.taskLogger.LogError("[{0}] Not able to send finish task message", this.pipeName);
                    }
                }
                finally
                {
                    // Takes the worker out of the slot atomically and disposes it through the
                    // using; a later NewTask can then start, and CloseProcessOnComplete decides
                    // whether the host is told the process may close.
                    using (var task = Interlocked.Exchange(ref this.task, null))
                    {
                        if (task != null)
                        {
                            if (task.CloseProcessOnComplete)
                            {
                                this.ProcessReadyToBeClosed.Set();
                            }
                        }
                    }
                }
            });

            t.Start();
        }

        private static void SetAppTitle(IApplicationWorker worker)
        {
            // Runs on the worker thread before Run, so the console title shows the current task's
            // name.
            Console.Title = worker.TaskName;
        }

        /// <summary>
        /// Each forwarding handler throws IOException if the message cannot be built or sent, so
        /// the failure reaches whatever raised the worker event.
        /// </summary>
        private static void OnProgressInfoReady(Channel appStream, string operationName, int percents)
        {
            Message msg = new Message(MessageType.ProgressInfo);
            if (!msg.WriteString(operationName) || !msg.WriteInt(percents))
            {
                throw new IOException("Progress info msg: BEC was detached");
            }
            if (!appStream.Send(msg))
            {
                throw new IOException("Progress info pipe: BEC was detached");
            }
        }

        private void OnCustomDataReady(Channel appStream, object data)
        {
            Message msg = new Message(MessageType.DataReady);
            if (!msg.WriteProtoObject(data))
            {
                throw new IOException("Data info: BEC was detached");
            }
            if (!appStream.Send(msg))
            {
                throw new IOException("Data pipe: BEC was detached");
            }

            // Logged only after a successful send.
            this.taskLogger.Trace("CustomDataReady sent: {0}", data.ToString());
        }

        private static void OnUpdateRequired(Channel appStream, IProfile profile)
        {
            Message msg = new Message(MessageType.RequireProfileUpdate);
            // A null profile is sent as id 0.
            if (!msg.WriteInt(profile == null ? 0 : profile.Id))
            {
                throw new IOException("Update info: BEC was detached");
            }
            
            if (!appStream.Send(msg))
            {
                throw new IOException("Update pipe: BEC was detached");
            }
        }

        private bool OnCancel(DraftIterator it)
        {
            // Cancel is only a request to the worker; with no task running, the message is
            // accepted and nothing happens.
            if (this.task != null)
            {
                task.RequestCancel();
            }

            return true;
        }


        #region IDisposable Members

        public void Dispose()
        {
            // The using blocks dispose ProcessInitialized and the initializer, skipping either if
            // null; the other two events are not disposed here.
            using (ProcessInitialized)
            using (this.processInitializer)
            {
            }
            ProcessInitialized = null;
            this.processInitializer = null;
        }

        #endregion
    }
}
