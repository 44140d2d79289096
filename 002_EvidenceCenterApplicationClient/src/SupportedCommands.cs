/*
 * Shared string command names, a protobuf length-prefix style, the worker's progress and data
 * delegate types, and a job wait timeout.
 */
namespace EvidenceCenter.ApplicationClient
{
    using ProtoBuf;

    public static class SupportedCommands
    {
        /// <summary>
        /// Base128 is protobuf-net's varint length prefix, written before each message body.
        /// </summary>
        public const PrefixStyle PrefixFormat = PrefixStyle.Base128;
        public const string CloseAppCmd = "PROCESS_CLOSED";
        public const string ProgressInfoCmd = "PROGRESS_INFO";
        public const string DataReadyCmd = "DATA_READY";
        public const string UpdateRequiredCmd = "UPDATE_REQUIRED";
        public const string HandShakeCmd = "HAND_SHAKE";
        public const string NewTaskCmd = "NEW_TASK";
        public const string TaskFinished = "TASK_FINISHED";
        public const string InitializeProcess = "INITIALIZE_PROCESS";
        public const string HeartBeatCmd = "HEART_BEAT";
        public const string OkResponse = "Ok_R_Ok";
        public const string HandshakePattern = @"1234567890apphand";
    }

    /// <summary>
    /// Signature of IApplicationWorker.ProgressInfo; OnData below types CustomDataReady.
    /// </summary>
    public delegate void OnProgress(string operationName, int percents);
    public delegate void OnData(object sender, object data);

    public static class ProcessTimeout
    {
        // 30 minutes
        public const int JobWaitTimeoutSec = 1800;
        /// <summary>
        /// The same timeout in milliseconds: 1000 * 1800 = 1,800,000 ms.
        /// </summary>
        public const int JobWaitTimeout = 1000 * ProcessTimeout.JobWaitTimeoutSec;
    }
}
