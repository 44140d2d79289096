namespace Fennetor.Core.IPC
{
    /// <summary>
    /// Kind of a channel message. The two ends of one pipe name some messages differently; each such
    /// pair shares one value, so a message sent under one name is recognised under the other.
    /// </summary>
    public enum MessageType
    {
        /// <summary>Server to worker: the process initializer; worker to server: initialization done.</summary>
        Init = 1,
        ProcessInitializable = Init,

        /// <summary>Server to worker: the worker object to run.</summary>
        NewTask = 2,
        Task = NewTask,

        /// <summary>Server to worker: cancel the running task.</summary>
        CancelTask = 3,
        TaskCancelRequest = CancelTask,

        /// <summary>Worker to server: still alive.</summary>
        HeartBeat = 4,
        HartbeatCommand = HeartBeat,

        /// <summary>Worker to server: operation name and percent.</summary>
        ProgressInfo = 5,

        /// <summary>Worker to server: custom data object.</summary>
        DataReady = 6,

        /// <summary>Worker to server: profile id to reload.</summary>
        RequireProfileUpdate = 7,

        /// <summary>Worker to server: the task has ended, with its status.</summary>
        FinishedTask = 8,

        /// <summary>Worker to server: ready to close.</summary>
        PrepareToClose = 9,
        BeforeTaskClosed = PrepareToClose,
        QuitCommandReply = PrepareToClose,

        /// <summary>Server to worker: close now.</summary>
        ProcessCloseResponse = 10,
        BeforeTaskClosedResponse = ProcessCloseResponse,
        QuitCommand = ProcessCloseResponse,

        /// <summary>Progress of an embedded main program: task id, operation name and percent.</summary>
        ProgressReport = 11
    }
}
