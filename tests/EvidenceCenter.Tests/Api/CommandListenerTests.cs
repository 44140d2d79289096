using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvidenceCenter.Base;
using Fennetor.Api;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Xunit;

namespace EvidenceCenter.Tests.Api
{
    /// <summary>Analyzer's pipe listener turns the embedded program's messages into its events.</summary>
    public class CommandListenerTests
    {
        /// <summary>
        /// The client only sends, so its callbacks do nothing.
        /// </summary>
        private sealed class Silent : Listener
        {
            public override bool OnMessageReceived(Message message) { return true; }
            public override void OnChannelConnected() { }
            public override void OnChannelError(string errorMsg = "") { }
            public override void OnBadMessageReceived(Message message) { }
        }

        /// <summary>
        /// The percent goes last; leaving it out gives a report one field short.
        /// </summary>
        private static Message Progress(string task, string op, int? percent)
        {
            var message = new Message(MessageType.ProgressReport);
            message.WriteString(task);
            message.WriteString(op);
            if (percent.HasValue)
            {
                message.WriteInt(percent.Value);
            }
            return message;
        }

        [Fact]
        public void ProgressAndQuitReplyReachTheHandlers()
        {
            var name = Guid.NewGuid().ToString();
            var listener = new EvidenceCenterCommandListener(new DummyLogger());
            var progress = new List<string>();
            bool closing = false;
            listener.ProgressRecieved += (task, op, percent) => progress.Add(task + " " + op + " " + percent);
            listener.BeforeProcessClose += () => closing = true;

            using (var server = Channel.CreateNamedServer(name, listener, new DummyLogger()))
            using (var client = Channel.CreateClient(name, new Silent(), new DummyLogger()))
            {
                // The server's ConnectSync blocks until a client arrives, so it runs on another
                // task while this thread connects the client; each side has 5000 ms.
                var connected = Task.Run(() => server.ConnectSync(5000));
                Assert.True(client.ConnectSync(5000));
                Assert.True(connected.Result);

                Assert.True(client.Send(Progress("t1", "Reading", 40)));
                Assert.True(server.Recieve());
                // A zero timeout means the event must already be set by the time the first message
                // has been received.
                Assert.True(listener.ChannelConnected.WaitOne(0));
                Assert.Equal(new[] { "t1 Reading 40" }, progress);

                // A report without its percent is refused and reported to nobody.
                Assert.True(client.Send(Progress("t1", "Reading", null)));
                // The short report from Progress makes Recieve fail.
                Assert.False(server.Recieve());
                Assert.Single(progress);

                Assert.True(client.Send(new Message(MessageType.QuitCommandReply)));
                Assert.True(server.Recieve());
                Assert.True(closing);
            }
        }
    }
}
