// Stand-in for the WinUsbNet USB access library: bulk endpoint reader and writer over the device's TCP link
// (see UsbUnit.cs).
using System;
using System.Net.Sockets;

namespace WinUsbNet
{
    /// <summary>
    /// Bulk IN endpoint. A read returns what has arrived, up to the count asked for.
    /// </summary>
    public class EndpointReader : IDisposable
    {
        private readonly UsbUnit device;

        internal EndpointReader(UsbUnit device, int readBufferSize)
        {
            this.device = device;
            ReadBufferSize = readBufferSize;
        }

        public int ReadBufferSize { get; }

        /// <summary>
        /// Waits up to timeout milliseconds for data; IoTimedOut if none came, DeviceNotFound if the device
        /// is gone or closed.
        /// </summary>
        public ErrorCode Read(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            var socket = device.Socket;
            if (socket == null)
                return ErrorCode.DeviceNotFound;
            try
            {
                var microseconds = timeout <= 0 ? 0 : timeout >= int.MaxValue / 1000 ? -1 : timeout * 1000;
                if (!socket.Poll(microseconds, SelectMode.SelectRead))
                    return ErrorCode.IoTimedOut;
                transferLength = socket.Receive(buffer, offset, count, SocketFlags.None);
                return transferLength == 0 ? ErrorCode.DeviceNotFound : ErrorCode.None;
            }
            catch (SocketException)
            {
                return ErrorCode.DeviceNotFound;
            }
            catch (ObjectDisposedException)
            {
                return ErrorCode.DeviceNotFound;
            }
        }

        /// <summary>
        /// Drops whatever has arrived and not been read.
        /// </summary>
        public void Flush()
        {
            var socket = device.Socket;
            if (socket == null)
                return;
            var scratch = new byte[4096];
            try
            {
                while (socket.Available > 0)
                    socket.Receive(scratch, Math.Min(scratch.Length, socket.Available), SocketFlags.None);
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Clears a halted endpoint; a TCP link has no halt state.
        /// </summary>
        public void Reset()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Bulk OUT endpoint.
    /// </summary>
    public class EndpointWriter : IDisposable
    {
        private readonly UsbUnit device;

        internal EndpointWriter(UsbUnit device)
        {
            this.device = device;
        }

        public ErrorCode Write(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            var socket = device.Socket;
            if (socket == null)
                return ErrorCode.DeviceNotFound;
            try
            {
                socket.SendTimeout = timeout;
                transferLength = socket.Send(buffer, offset, count, SocketFlags.None);
                return ErrorCode.None;
            }
            catch (SocketException e) when (e.SocketErrorCode == SocketError.TimedOut)
            {
                return ErrorCode.IoTimedOut;
            }
            catch (SocketException)
            {
                return ErrorCode.DeviceNotFound;
            }
            catch (ObjectDisposedException)
            {
                return ErrorCode.DeviceNotFound;
            }
        }

        /// <summary>
        /// Clears a halted endpoint; a TCP link has no halt state.
        /// </summary>
        public void Reset()
        {
        }

        public void Dispose()
        {
        }
    }
}
