namespace Fennetor.Core.IPC.Transport
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.IO.Pipes;
    using System.Threading;
    using Fennetor.Core.Logging;

    /// <summary>
    /// Two-way message channel over a named pipe in byte mode (message mode is missing under Mono),
    /// so each message travels as one frame: payload length, message type (both 4-byte little
    /// endian ints), then the payload. A background thread reads the frames into a queue; Recieve
    /// hands them to the listener on the calling thread. Send may be called from any thread.
    /// </summary>
    public sealed class Channel : IDisposable
    {
        /// <summary>
        /// How long ConnectSync waits for the other end when no timeout is given, in milliseconds.
        /// </summary>
        public const int DefaultConnectTimeout = 240000;

        /// <summary>
        /// How long one Recieve waits for a message, in milliseconds.
        /// </summary>
        public const int ReceiveTimeout = 1000;

        const int headerSize = 8;
        const int maxPayloadSize = 256 * 1024 * 1024;

        readonly string pipeName;
        readonly Listener listener;
        readonly IBasicLogger logger;
        readonly object sendLock = new object();
        readonly BlockingCollection<Message> incoming = new BlockingCollection<Message>();
        NamedPipeServerStream server;
        NamedPipeClientStream client;
        PipeStream stream;
        Thread reader;
        volatile string error;
        volatile bool disposed;
        bool connectedRaised;

        Channel(string pipeName, Listener listener, IBasicLogger logger)
        {
            this.pipeName = pipeName;
            this.listener = listener;
            this.logger = logger;
        }

        /// <summary>
        /// Creates the listening end of the pipe; null when the pipe cannot be created.
        /// </summary>
        public static Channel CreateNamedServer(string pipeName, Listener listener, IBasicLogger logger)
        {
            try
            {
                return new Channel(pipeName, listener, logger)
                {
                    server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous)
                };
            }
            catch (Exception e)
            {
                logger.LogError("Cannot create pipe {0}: {1}", pipeName, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Creates the connecting end of the pipe; null when it cannot be created.
        /// </summary>
        public static Channel CreateClient(string pipeName, Listener listener, IBasicLogger logger)
        {
            try
            {
                return new Channel(pipeName, listener, logger)
                {
                    client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous)
                };
            }
            catch (Exception e)
            {
                logger.LogError("Cannot create pipe client {0}: {1}", pipeName, e.Message);
                return null;
            }
        }

        public bool ConnectSync()
        {
            return ConnectSync(DefaultConnectTimeout);
        }

        /// <summary>
        /// Server: waits for the other end to connect; client: connects to the server. False when
        /// that does not happen within the timeout or fails.
        /// </summary>
        public bool ConnectSync(int timeout)
        {
            if (disposed || stream != null)
            {
                return stream != null;
            }
            try
            {
                if (server != null)
                {
                    using (var cancel = new CancellationTokenSource())
                    {
                        var wait = server.WaitForConnectionAsync(cancel.Token);
                        if (!wait.Wait(timeout))
                        {
                            cancel.Cancel();
                            logger.LogError("No client connected to pipe {0} within {1} ms", pipeName, timeout);
                            return false;
                        }
                    }
                    stream = server;
                }
                else
                {
                    client.Connect(timeout);
                    stream = client;
                }
            }
            catch (Exception e)
            {
                logger.LogError("Cannot connect pipe {0}: {1}", pipeName, e.Message);
                return false;
            }
            reader = new Thread(ReadFrames) { IsBackground = true, Name = "Channel " + pipeName };
            reader.Start();
            return true;
        }

        /// <summary>
        /// Waits about a second for a message and passes it, and any others already arrived, to the
        /// listener on this thread. True also when nothing arrived; false when the channel is not
        /// connected or broken, or the listener rejected a message.
        /// </summary>
        public bool Recieve()
        {
            if (stream == null || disposed)
            {
                listener.OnChannelError("The channel is not connected");
                return false;
            }
            if (!connectedRaised)
            {
                connectedRaised = true;
                listener.OnChannelConnected();
            }
            Message message;
            if (!incoming.TryTake(out message, ReceiveTimeout))
            {
                if (incoming.IsCompleted)
                {
                    listener.OnChannelError(error);
                    return false;
                }
                return true;
            }
            do
            {
                if (!listener.OnMessageReceived(message))
                {
                    listener.OnBadMessageReceived(message);
                    return false;
                }
            }
            while (incoming.TryTake(out message));
            return true;
        }

        /// <summary>
        /// Writes the message as one frame; false when the channel is not connected or the write fails.
        /// </summary>
        public bool Send(Message message)
        {
            if (message == null)
            {
                return false;
            }
            var payload = message.Payload;
            var frame = new byte[headerSize + payload.Length];
            PutInt(frame, 0, payload.Length);
            PutInt(frame, 4, (int)message.Type);
            Array.Copy(payload, 0, frame, headerSize, payload.Length);
            lock (sendLock)
            {
                if (stream == null || disposed)
                {
                    return false;
                }
                try
                {
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                    return true;
                }
                catch (Exception e)
                {
                    logger.Trace("Cannot send {0} to pipe {1}: {2}", message.Type, pipeName, e.Message);
                    return false;
                }
            }
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            lock (sendLock)
            {
                using (server)
                using (client)
                {
                }
            }
        }

        void ReadFrames()
        {
            try
            {
                while (true)
                {
                    var message = ReadFrame(stream);
                    if (message == null)
                    {
                        error = "The other end closed the channel";
                        break;
                    }
                    incoming.Add(message);
                }
            }
            catch (Exception e)
            {
                error = disposed ? "The channel is closed" : e.Message;
            }
            finally
            {
                incoming.CompleteAdding();
            }
        }

        /// <summary>
        /// Reads one whole frame however the bytes arrive; null at the end of the stream between
        /// frames.
        /// </summary>
        static Message ReadFrame(Stream source)
        {
            var header = new byte[headerSize];
            if (!ReadExactly(source, header, true))
            {
                return null;
            }
            var length = GetInt(header, 0);
            if (length < 0 || length > maxPayloadSize)
            {
                throw new InvalidDataException("Bad frame length " + length);
            }
            var payload = new byte[length];
            ReadExactly(source, payload, false);
            return new Message((MessageType)GetInt(header, 4), payload);
        }

        static bool ReadExactly(Stream source, byte[] buffer, bool endAllowed)
        {
            var done = 0;
            while (done < buffer.Length)
            {
                var read = source.Read(buffer, done, buffer.Length - done);
                if (read <= 0)
                {
                    if (done == 0 && endAllowed)
                    {
                        return false;
                    }
                    throw new EndOfStreamException("The channel closed inside a frame");
                }
                done += read;
            }
            return true;
        }

        static void PutInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        static int GetInt(byte[] buffer, int offset)
        {
            return buffer[offset] | (buffer[offset + 1] << 8) | (buffer[offset + 2] << 16) | (buffer[offset + 3] << 24);
        }
    }
}
