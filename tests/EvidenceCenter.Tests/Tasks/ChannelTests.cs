using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;
using ProtoBuf;
using Xunit;

namespace EvidenceCenter.Tests.Tasks
{
    /// <summary>The worker channel: frames over byte-mode pipes, typed payloads, receive rules.</summary>
    public class ChannelTests
    {
        [ProtoContract]
        public class Sample
        {
            [ProtoMember(1)] public string Name { get; set; }
            [ProtoMember(2)] public int Count { get; set; }
        }

        [Fact]
        public void FramesSurviveShortReads()
        {
            var name = Guid.NewGuid().ToString();
            var listener = new RecordingListener();
            // A GUID pipe name keeps parallel tests off each other's pipes.
            using (var server = Channel.CreateNamedServer(name, listener, new NullLogger()))
            using (var raw = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                // ConnectSync blocks until a client comes, so it runs on another task while this
                // thread connects.
                var connected = Task.Run(() => server.ConnectSync(5000));
                raw.Connect(5000);
                Assert.True(connected.Result);

                // Two frames back to back ([int32 payload length][int32 type][payload], little
                // endian), written one byte at a time: a string field and an int field, then none.
                var bytes = new List<byte>();
                // Payload 15 bytes: 4 for the string's length prefix, 7 for "Copying", 4 for 42.
                bytes.AddRange(BitConverter.GetBytes(4 + 7 + 4));
                bytes.AddRange(BitConverter.GetBytes((int)MessageType.ProgressInfo));
                bytes.AddRange(BitConverter.GetBytes(7));
                bytes.AddRange(Encoding.UTF8.GetBytes("Copying"));
                bytes.AddRange(BitConverter.GetBytes(42));
                // The second frame has payload length 0 and no payload bytes after its type.
                bytes.AddRange(BitConverter.GetBytes(0));
                bytes.AddRange(BitConverter.GetBytes((int)MessageType.FinishedTask));
                foreach (var b in bytes)
                {
                    raw.WriteByte(b);
                    // Flushing after every byte makes the server read the frames in the smallest
                    // pieces.
                    raw.Flush();
                }

                // A single Recieve may end before a whole frame has come. Each call must still
                // return true until both messages arrive.
                while (listener.Messages.Count < 2)
                {
                    Assert.True(server.Recieve());
                }
                Assert.Equal(MessageType.ProgressInfo, listener.Messages[0].Type);
                Assert.Equal(MessageType.FinishedTask, listener.Messages[1].Type);
                var it = new DraftIterator(listener.Messages[0]);
                string op;
                int percent;
                Assert.True(it.ReadString(out op));
                Assert.True(it.ReadInt(out percent));
                Assert.Equal("Copying", op);
                Assert.Equal(42, percent);
                // The payload is used up, so reading past its end returns false instead of
                // throwing.
                Assert.False(it.ReadInt(out percent));
            }
        }

        [Fact]
        public void ReceiveWaitsAboutASecondThenFailsOnceTheOtherEndIsGone()
        {
            var name = Guid.NewGuid().ToString();
            var serverListener = new RecordingListener();
            using (var server = Channel.CreateNamedServer(name, serverListener, new NullLogger()))
            {
                var client = Channel.CreateClient(name, new RecordingListener(), new NullLogger());
                var connected = Task.Run(() => server.ConnectSync(5000));
                Assert.True(client.ConnectSync(5000));
                Assert.True(connected.Result);

                var watch = Stopwatch.StartNew();
                // With nothing sent, Recieve waits about a second, then returns true (800 to 3000
                // ms allowed).
                Assert.True(server.Recieve());
                Assert.InRange(watch.ElapsedMilliseconds, 800, 3000);
                Assert.Equal(1, serverListener.Connected);

                // An object crosses as its runtime type; a reader asking for another type gets false.
                var data = new Message(MessageType.DataReady);
                // Written as object, the value crosses as its runtime type, Sample.
                Assert.True(data.WriteProtoObject<object>(new Sample { Name = "disk", Count = 7 }));
                Assert.True(client.Send(data));
                while (serverListener.Messages.Count < 1)
                {
                    Assert.True(server.Recieve());
                }
                Sample sample;
                string text;
                // Each read uses a fresh iterator, so the second read starts at the beginning of
                // the payload.
                Assert.False(new DraftIterator(serverListener.Messages[0]).ReadProtoObject(out text));
                Assert.True(new DraftIterator(serverListener.Messages[0]).ReadProtoObject(out sample));
                Assert.Equal("disk", sample.Name);
                Assert.Equal(7, sample.Count);

                Assert.True(client.Send(new Message(MessageType.HeartBeat)));
                // A listener that returns false makes Recieve return false and report one bad
                // message.
                serverListener.Accept = false;
                Assert.False(server.Recieve());
                Assert.Equal(1, serverListener.Bad);

                client.Dispose();
                Assert.False(client.Send(new Message(MessageType.HeartBeat)));
                // Once the client is disposed, receiving fails and reports exactly one channel
                // error. Connected stays at 1.
                Assert.False(server.Recieve());
                Assert.Equal(1, serverListener.Errors);
                Assert.Equal(1, serverListener.Connected);
            }
        }

        [Fact]
        public void ConnectGivesUpWhenNoClientComes()
        {
            var listener = new RecordingListener();
            using (var server = Channel.CreateNamedServer(Guid.NewGuid().ToString(), listener, new NullLogger()))
            {
                var watch = Stopwatch.StartNew();
                // With no client, ConnectSync gives up after about its 500 ms timeout (400 to 3000
                // ms allowed).
                Assert.False(server.ConnectSync(500));
                Assert.InRange(watch.ElapsedMilliseconds, 400, 3000);
                // Receiving on a channel that never connected fails and reports one error.
                Assert.False(server.Recieve());
                Assert.Equal(1, listener.Errors);
            }
        }

        sealed class RecordingListener : Listener
        {
            public readonly List<Message> Messages = new List<Message>();
            public bool Accept = true;
            public int Connected, Errors, Bad;

            public override bool OnMessageReceived(Message message)
            {
                Messages.Add(message);
                // The return value is the listener's verdict on the message. False counts as a bad
                // message.
                return Accept;
            }

            public override void OnChannelConnected() { Connected++; }

            public override void OnChannelError(string errorMsg = "") { Errors++; }

            public override void OnBadMessageReceived(Message message) { Bad++; }
        }
    }

    /// <summary>Logger that drops everything, for tests that only look at results.</summary>
    sealed class NullLogger : IBasicLogger
    {
        /// <summary>
        /// Null, since this logger writes no file.
        /// </summary>
        public string LogFile { get { return null; } }
        public void LogMessage(string message, params object[] arguments) { }
        public void LogDebugMessage(string message, params object[] arguments) { }
        public void Trace(string message, params object[] arguments) { }
        public void LogError(string message, params object[] arguments) { }
        public void LogError(string message, Exception e, params object[] arguments) { }
    }
}
