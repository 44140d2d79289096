/*
 * Forwards every received message to the OnMessage delegate, whose signature fits
 * TaskMessageProcessor.OnMessage, and ignores connection, error and bad-message callbacks.
 */
namespace EvidenceCenter.ApplicationClient
{
    using System;
    using Fennetor.Core.IPC;
    using Fennetor.Core.IPC.Transport;
    using Fennetor.IO;

    public class TaskRunnerListener : Listener, IDisposable
    {
        public override bool OnMessageReceived(Message message)
        {
            // With no delegate set, messages are accepted and discarded.
            return OnMessage == null ? true : OnMessage(message);
        }

        public override void OnChannelConnected()
        {
            // ignore
        }

        public override void OnChannelError(string errorMsg = "")
        {
            // ignore
        }

        public override void OnBadMessageReceived(Message message)
        {
            // ignore
        }
        public OnMessageReady OnMessage;

        #region IDisposable Members

        /// <summary>
        /// Only drops the delegate, so later messages are accepted without being handled.
        /// </summary>
        public void Dispose()
        {
            OnMessage = null;
        }

        #endregion

        public delegate bool OnMessageReady(Message message);
    }
}
