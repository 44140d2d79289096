namespace Fennetor.Core.IPC
{
    /// <summary>
    /// Receives the events of a channel. The channel raises them only on the thread that calls
    /// Channel.Recieve.
    /// </summary>
    public abstract class Listener
    {
        /// <summary>
        /// Handles one message; false means it could not be handled, and the channel reports it
        /// through OnBadMessageReceived.
        /// </summary>
        public abstract bool OnMessageReceived(Message message);

        /// <summary>
        /// Raised once, on the first receive after the other end has connected.
        /// </summary>
        public abstract void OnChannelConnected();

        public abstract void OnChannelError(string errorMsg = "");

        public abstract void OnBadMessageReceived(Message message);
    }
}
