/*
 * Receives messages from the Evidence Center client process and turns them into events for its
 * owner: a heartbeat is only traced, a quit reply fires BeforeProcessClose, and a progress report
 * is decoded and fires ProgressRecieved. Analyzer waits on ChannelConnected before its loop and
 * calls ResetTaskRelatedHandlers when the loop ends.
 */
using Fennetor.Core.IPC;
using Fennetor.Core.Logging;
using System.Threading;

namespace Fennetor.Api
{
	/// <summary>
	/// Listen commands from client process (Evidence Center)
	/// </summary>
	internal sealed class EvidenceCenterCommandListener : Listener
	{
		/// <summary>
		/// Manual-reset, so once the channel connects the event stays signaled for any later wait
		/// until it is reset.
		/// </summary>
		public ManualResetEvent ChannelConnected = new ManualResetEvent(false);

		public OnBeforeProcessClose BeforeProcessClose;

		public OnProgressRecieved ProgressRecieved;

		private IBasicLogger logger;

		public delegate void OnBeforeProcessClose();

		public delegate void OnProgressRecieved(string taskGuid, string op, int percent);

		public EvidenceCenterCommandListener(IBasicLogger logger)
		{
			this.logger = logger;
		}

		public override bool OnMessageReceived(Message message)
		{
			var it = new DraftIterator(message);

			if (message.Type == MessageType.HartbeatCommand)
			{
				logger.Trace("Heart beat");
			}
			//quit command
			else if (message.Type == MessageType.QuitCommandReply)
			{
				//notify that server is ready to exit. 
				//we need this because tcp sockets are waiting after pipe close
				FireBeforeProcessClose();
			}
			//progress command
			else if (message.Type == MessageType.ProgressReport)
			{
				string taskGuid;
				string progressReport;
				int perc;
				// Reads the fields in the order string, string, int; if any read fails, the
				// message is rejected and no progress event fires.
				if (!it.ReadString(out taskGuid) || !it.ReadString(out progressReport) || !it.ReadInt(out perc))
					return false;

				FireProgressRecieved(taskGuid, progressReport, perc);
			}

			return true;
		}

		public override void OnChannelConnected()
		{
			ChannelConnected.Set();
		}

		public override void OnChannelError(string errorMsg = "")
		{
		}

		public override void OnBadMessageReceived(Message message)
		{
		}

		private void FireProgressRecieved(string taskGuid, string op, int percent)
		{
			if (ProgressRecieved != null)
			ProgressRecieved(taskGuid, op, percent);
		}

		private void FireBeforeProcessClose()
		{
			if (BeforeProcessClose != null)
			BeforeProcessClose();
		}

		/// <summary>
		/// Clears only BeforeProcessClose; ProgressRecieved subscribers stay attached.
		/// </summary>
		public void ResetTaskRelatedHandlers()
		{
			BeforeProcessClose = null;
		}
	}
}
