// Stand-in for an Android phone (see Program.cs): adbd's side of one ADB transport (24-byte message header:
// command, arg0, arg1, data length, data sum, command ^ 0xFFFFFFFF; then the data).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace AndroidPhone
{
    internal sealed class AdbSession
    {
        public const uint A_CNXN = 0x4E584E43, A_AUTH = 0x48545541, A_OPEN = 0x4E45504F,
                          A_OKAY = 0x59414B4F, A_CLSE = 0x45534C43, A_WRTE = 0x45545257;
        private const uint AuthToken = 1, AuthSignature = 2, AuthRsaPublicKey = 3;
        private const uint Version = 0x01000000;
        private const int OwnMaxData = 256 * 1024;

        private readonly StandInPhone phone;
        private readonly Socket socket;
        private readonly object sendLock = new object();
        private readonly ConcurrentDictionary<uint, AdbStream> streams = new ConcurrentDictionary<uint, AdbStream>();
        private int nextLocalId;
        private volatile bool online;
        private int authPending;
        private long bytesSent;

        public AdbSession(StandInPhone phone, Socket socket)
        {
            this.phone = phone;
            this.socket = socket;
            MaxData = 4096;
        }

        public bool Closed { get; private set; }
        public int MaxData { get; private set; }
        public StandInPhone Phone => phone;

        public void Start()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "phone adb" }.Start();
        }

        public void Close()
        {
            lock (sendLock)
            {
                if (Closed)
                    return;
                Closed = true;
            }
            try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            socket.Close();
            foreach (var stream in streams.Values)
                stream.LinkDropped();
            streams.Clear();
        }

        private void ReadLoop()
        {
            phone.Log("USB link up");
            try
            {
                while (!Closed)
                {
                    var header = ReadExactly(24);
                    if (header == null)
                        break;
                    uint command = BitConverter.ToUInt32(header, 0), arg0 = BitConverter.ToUInt32(header, 4), arg1 = BitConverter.ToUInt32(header, 8);
                    int length = BitConverter.ToInt32(header, 12);
                    uint sum = BitConverter.ToUInt32(header, 16), magic = BitConverter.ToUInt32(header, 20);
                    if (magic != (command ^ 0xFFFFFFFF) || length < 0 || length > OwnMaxData)
                    {
                        phone.Log($"Bad message header {BitConverter.ToString(header)}; dropping the link");
                        break;
                    }
                    var data = length == 0 ? new byte[0] : ReadExactly(length);
                    if (data == null)
                        break;
                    if (data.Aggregate(0u, (s, b) => s + b) != sum)
                    {
                        phone.Log($"Bad data sum in {Name(command)}; message dropped");
                        continue;
                    }
                    Handle(command, arg0, arg1, data);
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is IOException)
            {
            }
            Close();
            phone.Log("USB link down");
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = socket.Receive(buffer, read, count - read, SocketFlags.None);
                if (n == 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        private static string Name(uint command) => Encoding.ASCII.GetString(BitConverter.GetBytes(command));

        private void Handle(uint command, uint arg0, uint arg1, byte[] data)
        {
            switch (command)
            {
                case A_CNXN:
                    // A new CNXN restarts the transport: streams go, authorization starts over.
                    foreach (var stream in streams.Values)
                        stream.LinkDropped();
                    streams.Clear();
                    online = false;
                    MaxData = (int)Math.Min(arg1 == 0 ? 4096u : arg1, OwnMaxData);
                    phone.Log($"Host says {Encoding.UTF8.GetString(data).TrimEnd('\0')}");
                    if (phone.Options.Auth == AuthMode.None)
                        GoOnline();
                    else
                        SendToken();
                    break;
                case A_AUTH:
                    if (online)
                        break;
                    if (arg0 == AuthSignature)
                    {
                        // No key is kept from earlier sessions, so no signature matches: ask again.
                        SendToken();
                    }
                    else if (arg0 == AuthRsaPublicKey)
                    {
                        OnPublicKey(data);
                    }
                    break;
                case A_OPEN:
                    if (!online || arg0 == 0)
                        break;
                    Open(arg0, Encoding.UTF8.GetString(data).TrimEnd('\0'));
                    break;
                case A_OKAY:
                    if (online && streams.TryGetValue(arg1, out var okayed))
                        okayed.Okayed(arg0);
                    break;
                case A_WRTE:
                    if (online && streams.TryGetValue(arg1, out var written))
                    {
                        Send(A_OKAY, arg1, arg0, null);
                        written.Input(data);
                    }
                    break;
                case A_CLSE:
                    if (online && streams.TryRemove(arg1, out var closed))
                    {
                        if (closed.HostClosed())
                            Send(A_CLSE, arg1, arg0, null);
                    }
                    break;
                default:
                    phone.Log($"Unknown command {command:X8} ignored");
                    break;
            }
        }

        private void SendToken()
        {
            var token = new byte[20];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(token);
            Send(A_AUTH, AuthToken, 0, token);
        }

        private void OnPublicKey(byte[] data)
        {
            var text = Encoding.ASCII.GetString(data).TrimEnd('\0');
            var space = text.IndexOf(' ');
            var keyBase64 = space < 0 ? text : text.Substring(0, space);
            byte[] key;
            try
            {
                key = Convert.FromBase64String(keyBase64);
            }
            catch (FormatException)
            {
                phone.Log("Host sent a public key that is not base64; ignored");
                return;
            }
            // Android's RSAPublicKey: word count, n0inv, modulus, R^2 mod n, exponent (all little-endian).
            if (key.Length < 12 || BitConverter.ToInt32(key, 0) * 8 + 12 != key.Length)
            {
                phone.Log($"Host sent a malformed RSA public key ({key.Length} bytes); ignored");
                return;
            }
            string fingerprint;
            using (var md5 = MD5.Create())
                fingerprint = string.Join(":", md5.ComputeHash(key).Select(b => b.ToString("X2")));
            phone.Log($"Host key {fingerprint} ({(space < 0 ? "no name" : text.Substring(space + 1))})");
            if (Interlocked.CompareExchange(ref authPending, 1, 0) != 0)
                return;
            var mode = phone.Options.Auth;
            if (mode == AuthMode.Deny)
            {
                phone.ShowPrompt(PromptState.AllowUsbDebugging);
                Interlocked.Exchange(ref authPending, 0);
                return;
            }
            new Thread(() =>
            {
                var allowed = phone.AskUser(PromptState.AllowUsbDebugging, mode == AuthMode.Ask ? -1 : phone.Options.AuthDelay, this);
                Interlocked.Exchange(ref authPending, 0);
                if (allowed && !Closed)
                    GoOnline();
                else
                    phone.Log("USB debugging not allowed");
            }) { IsBackground = true, Name = "phone auth prompt" }.Start();
        }

        private void GoOnline()
        {
            online = true;
            var o = phone.Options;
            // The banner carries no features= list, unlike adbd's, so the host sees no optional
            // transport features.
            var banner = $"device::ro.product.name={o.Model.Replace(' ', '_').ToLowerInvariant()};ro.product.model={o.Model};ro.product.device=standin;\0";
            Send(A_CNXN, Version, (uint)OwnMaxData, Encoding.UTF8.GetBytes(banner));
            phone.Log("USB debugging connected");
        }

        private void Open(uint remoteId, string destination)
        {
            var localId = (uint)Interlocked.Increment(ref nextLocalId);
            var service = Services.Create(this, destination);
            if (service == null)
            {
                phone.Log($"Service \"{destination}\" refused");
                Send(A_CLSE, 0, remoteId, null);
                return;
            }
            var stream = new AdbStream(this, localId, remoteId);
            streams[localId] = stream;
            Send(A_OKAY, localId, remoteId, null);
            phone.Log($"Service \"{destination.Replace("\n", "\\n")}\" opened");
            new Thread(() =>
            {
                try
                {
                    service(stream);
                }
                catch (StreamGoneException)
                {
                }
                catch (Exception e)
                {
                    phone.Log($"Service \"{destination}\" failed: {e.Message}");
                }
                if (streams.TryRemove(localId, out _) && stream.PhoneClosed())
                    Send(A_CLSE, localId, remoteId, null);
            }) { IsBackground = true, Name = "phone service" }.Start();
        }

        internal void SendStreamData(uint localId, uint remoteId, byte[] data)
        {
            Send(A_WRTE, localId, remoteId, data);
            var limit = phone.Options.UnplugAfterBytes;
            if (limit > 0 && Interlocked.Add(ref bytesSent, data.Length) >= limit)
            {
                phone.Log($"Link drops after {Interlocked.Read(ref bytesSent)} bytes of stream data");
                phone.Unplug();
                throw new StreamGoneException();
            }
        }

        internal void Send(uint command, uint arg0, uint arg1, byte[] data)
        {
            data = data ?? new byte[0];
            var message = new byte[24 + data.Length];
            BitConverter.GetBytes(command).CopyTo(message, 0);
            BitConverter.GetBytes(arg0).CopyTo(message, 4);
            BitConverter.GetBytes(arg1).CopyTo(message, 8);
            BitConverter.GetBytes(data.Length).CopyTo(message, 12);
            BitConverter.GetBytes(data.Aggregate(0u, (s, b) => s + b)).CopyTo(message, 16);
            BitConverter.GetBytes(command ^ 0xFFFFFFFF).CopyTo(message, 20);
            data.CopyTo(message, 24);
            lock (sendLock)
            {
                if (Closed)
                    throw new StreamGoneException();
                try
                {
                    socket.Send(message);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    throw new StreamGoneException();
                }
            }
        }
    }

    /// <summary>The stream (or the whole link) has gone while a service was using it.</summary>
    internal sealed class StreamGoneException : Exception
    {
    }

    /// <summary>
    /// One ADB stream as a service sees it: input from the host, output sent in WRTE messages, each waiting
    /// for the host's OKAY before the next (ADB flow control).
    /// </summary>
    internal sealed class AdbStream
    {
        private readonly AdbSession session;
        private readonly uint localId;
        private readonly uint remoteId;
        private readonly BlockingCollection<byte[]> input = new BlockingCollection<byte[]>();
        private readonly SemaphoreSlim mayWrite = new SemaphoreSlim(1, 1);
        private volatile bool gone;
        private int closeSent;

        public AdbStream(AdbSession session, uint localId, uint remoteId)
        {
            this.session = session;
            this.localId = localId;
            this.remoteId = remoteId;
        }

        public StandInPhone Phone => session.Phone;
        public bool Gone => gone || session.Closed;
        internal AdbSession Session => session;

        public void Write(byte[] data) => Write(data, 0, data.Length);

        public void Write(byte[] data, int offset, int count)
        {
            while (count > 0)
            {
                if (Gone)
                    throw new StreamGoneException();
                while (!mayWrite.Wait(200))
                {
                    if (Gone)
                        throw new StreamGoneException();
                }
                if (Gone)
                    throw new StreamGoneException();
                var n = Math.Min(count, session.MaxData);
                var chunk = new byte[n];
                Buffer.BlockCopy(data, offset, chunk, 0, n);
                session.SendStreamData(localId, remoteId, chunk);
                offset += n;
                count -= n;
            }
        }

        /// <summary>Next piece of host input; null once the stream has gone.</summary>
        public byte[] Read()
        {
            try
            {
                while (true)
                {
                    if (input.TryTake(out var data, 200))
                        return data;
                    if (Gone || input.IsCompleted)
                        return null;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        internal void Input(byte[] data)
        {
            if (!input.IsAddingCompleted)
                input.Add(data);
        }

        internal void Okayed(uint hostId)
        {
            if (hostId == remoteId && mayWrite.CurrentCount == 0)
                mayWrite.Release();
        }

        /// <summary>The host closed the stream; true if the phone still owes a CLSE.</summary>
        internal bool HostClosed()
        {
            gone = true;
            input.CompleteAdding();
            return Interlocked.Exchange(ref closeSent, 1) == 0;
        }

        /// <summary>The service ended; true if the CLSE is still to be sent.</summary>
        internal bool PhoneClosed()
        {
            gone = true;
            return Interlocked.Exchange(ref closeSent, 1) == 0;
        }

        internal void LinkDropped()
        {
            gone = true;
            input.CompleteAdding();
        }
    }
}
