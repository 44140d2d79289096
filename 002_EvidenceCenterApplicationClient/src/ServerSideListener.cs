/*
 * Listens on an IPC channel for messages from a task process and turns them into signals for the
 * code that started it. An Init message sets JobReady and a connected channel sets
 * ChannelConnected; nothing here resets them. Finish, close, data, progress and profile messages
 * go to public delegates, which stay unset until a caller assigns them. The payload layouts read
 * here match what TaskMessageProcessor writes: a proto object for data, a string then an int for
 * progress, and an int for a profile id.
 */
namespace EvidenceCenter.ApplicationClient
{
    using System.Threading;
    using Fennetor.Core.IPC;
    using EvidenceCenter.Base;

    public class ServerSideListener : Listener
    {
        private ITaskLogger taskLogger;

        public ManualResetEvent ChannelConnected = new ManualResetEvent(false);
        public ManualResetEvent JobReady = new ManualResetEvent(false);

        public OnTaskFinished TaskFinished;
        public OnBeforeProcessClose BeforeProcessClose;
        public OnCustomDataRecieved CustomDataRecieved;
        public OnProgressRecieved ProgressRecieved;
        public OnProfileUpdateRequired UpdateProfile;

        public ServerSideListener(ITaskLogger taskLogger)
        {
            this.taskLogger = taskLogger;
        }

        /// <summary>
        /// Returns false only when a payload cannot be read; unknown types and types without a
        /// payload return true. The int that TaskMessageProcessor sends with FinishedTask is not
        /// read, and neither is the int sent with Init.
        /// </summary>
        public override bool OnMessageReceived(Message message)
        {
            var di = new DraftIterator(message);

            if (message.Type == MessageType.Init)
            {
                this.JobReady.Set();
            }
            else if (message.Type == MessageType.HeartBeat)
            {
                this.taskLogger.Trace("Heart beat");
            }
            else if (message.Type == MessageType.FinishedTask)
            {
                this.FireTaskFinished();
            }
            else if (message.Type == MessageType.PrepareToClose)
            {
                this.FireBeforeProcessClose();
            }
            else if (message.Type == MessageType.DataReady)
            {
                object data;
                if (!di.ReadProtoObject(out data))
                {
                    return false;
                }

                FireCustomDataRecieved(data);
            }
            else if (message.Type == MessageType.ProgressInfo)
            {
                string operationName;
                int percents;

                // The name is read before the percent, matching the order OnProgressInfoReady
                // writes them; if either read fails, the message is rejected.
                if (!di.ReadString(out operationName) ||
                    !di.ReadInt(out percents))
                {
                    return false;
                }

                this.FireProgressRecieved(operationName, percents);
            }
            else if (message.Type == MessageType.RequireProfileUpdate)
            {
                int profileId;
                if (!di.ReadInt(out profileId))
                {
                    return false;
                }

                this.FireUpdateProfile(profileId);
            }

            return true;
        }

        /// <summary>
        /// Each Fire method checks for a subscriber first, so a message that arrives with no
        /// handler assigned is dropped without error.
        /// </summary>
        private void FireTaskFinished()
        {
            if (this.TaskFinished != null)
            {
                this.TaskFinished();
            }
        }

        private void FireBeforeProcessClose()
        {
            if (this.BeforeProcessClose != null)
            {
                this.BeforeProcessClose();
            }
        }

        private void FireCustomDataRecieved(object data)
        {
            if (this.CustomDataRecieved != null)
            {
                this.CustomDataRecieved(data);
            }
        }

        private void FireProgressRecieved(string op, int percent)
        {
            if (this.ProgressRecieved != null)
            {
                this.ProgressRecieved(op, percent);
            }
        }

        private void FireUpdateProfile(int profileId)
        {
            if (this.UpdateProfile != null)
            {
                this.UpdateProfile(profileId);
            }
        }

        /// <summary>
        /// Clears four handlers between tasks; TaskFinished is kept, so its subscriber still hears
        /// about later tasks.
        /// </summary>
        public void ResetTaskRelatedHandlers()
        {
            this.UpdateProfile = null;
            this.ProgressRecieved = null;
            this.CustomDataRecieved = null;
            this.BeforeProcessClose = null;
        }

        public override void OnChannelConnected()
        {
            this.ChannelConnected.Set();
        }

        /// <summary>
        /// Channel problems are only logged; no event is set and no handler is called.
        /// </summary>
        public override void OnChannelError(string errorMsg = "")
        {
            this.taskLogger.LogError("Critical error in message transferring: {0}", errorMsg);
        }

        public override void OnBadMessageReceived(Message message)
        {
            this.taskLogger.LogError("Invalid message recieved");
        }



        public delegate void OnTaskFinished();

        public delegate void OnBeforeProcessClose();

        public delegate void OnCustomDataRecieved(object data);

        public delegate void OnProfileUpdateRequired(int profileId);

        public delegate void OnProgressRecieved(string op, int percent);
    }
}
