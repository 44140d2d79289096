/*
 * Serves a disk image to TCP clients that send fixed 24-byte requests and expect replies built
 * from 8-byte fields. The accept callback finishes the asynchronous accept, takes the
 * DeviceTcpListener from the async state and passes the connection to HandleClientComm. That
 * method loops, reading one request at a time and answering read, info and connect requests from
 * the listener's image and volume size. The loop ends on a null request, a short or failed read,
 * or, before any request, when the listener has no open image.
 */
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Server;
using System;
using System.IO;
using System.Net.Sockets;

namespace ImdiskAgent
{
    internal static class ImdiskProcessor
    {
        //
        // ImDiskNet disk server protocol definitions
        //

        private const uint IMDPROXY_REQ_NULL = 0;
        private const uint IMDPROXY_REQ_INFO = 1;
        private const uint IMDPROXY_REQ_READ = 2;
        private const uint IMDPROXY_REQ_WRITE = 3;
        private const uint IMDPROXY_REQ_CONNECT = 4;

        /// <summary>
        /// Sent as the status field whenever a read cannot be served or no image is open.
        /// </summary>
        private const uint EBADF = 9;

        /// <summary>
        /// Expects AsyncState to be the DeviceTcpListener; both caught exceptions end the
        /// connection without a reply.
        /// </summary>
        internal static void AcceptDeviceClientCallback(IAsyncResult ar)
        {
            var listener = (DeviceTcpListener)ar.AsyncState;
            try
            {
                TcpClient tcpClient = listener.EndAcceptTcpClient(ar);
                HandleClientComm(listener, tcpClient);
            }
            catch (ObjectDisposedException)
            {
            }
            // The client went away while a reply was being written.
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// The using block disposes the client on every exit path, including the early returns
        /// inside the loop.
        /// </summary>
        private static void HandleClientComm(DeviceTcpListener listener, TcpClient tcpClient)
        {
            using (tcpClient)
            {
                var stream = tcpClient.GetStream();
                if (listener.image == null)
                {
                    var buffer = BitConverter.GetBytes((ulong)EBADF);
                    // Set the error code to EBADF (9) since the image file failed to open.
                    stream.Write(buffer, 0, buffer.Length);

                    // The refusal reply is two fields, the status and then a zero length, after
                    // which the client is closed.
                    buffer = BitConverter.GetBytes(0UL);
                    stream.Write(buffer, 0, buffer.Length);

                    return;
                }

                // Both buffers are kept across requests; dataBuffer grows to the largest read
                // length requested and never shrinks.
                var messageBuffer = new byte[4096];
                var dataBuffer = new byte[4096];
                bool disconnected = false;
                while (!disconnected)
                {
                    int bytesRead = 0;
                    try
                    {
                        // A request is 24 bytes, which TCP may deliver in pieces.
                        int read;
                        // Stops after 24 bytes or when Read returns 0; for example, pieces of 10
                        // and 14 bytes complete one request.
                        while (bytesRead < 24 && (read = stream.Read(messageBuffer, bytesRead, 24 - bytesRead)) > 0)
                        {
                            bytesRead += read;
                        }
                    }
                    catch
                    {
                        // Any read exception closes the connection silently.
                        return;
                    }
                    // Fewer than 24 bytes means the peer closed in the middle of a request.
                    if (bytesRead < 24)
                    {
                        return;
                    }
                    ulong method = BitConverter.ToUInt64(messageBuffer, 0);
                    switch (method)
                    {
                        case IMDPROXY_REQ_NULL:
                            // The flag ends the loop after this pass's flush, and no reply is
                            // written.
                            disconnected = true;
                            break;
                        case IMDPROXY_REQ_READ:
                            {
                                // Read from the image file.

                                ulong offset = BitConverter.ToUInt64(messageBuffer, 8);
                                ulong length = BitConverter.ToUInt64(messageBuffer, 16);

                                int num = 0;
                                // A length above int.MaxValue cannot be passed as Read's int
                                // count, so it is reported as an error without touching the image.
                                if (length > (ulong)int.MaxValue)
                                {
                                    num = -1;
                                }
                                else
                                {
                                    // For example, a 65536-byte request replaces the 4096-byte
                                    // buffer.
                                    if (length > (ulong)dataBuffer.Length)
                                    {
                                        dataBuffer = new byte[length];
                                    }

                                    // Read once into a local so the null check, Seek and Read all
                                    // use the same object.
                                    ImageHandle image = listener.image;
                                    if (image == null)
                                    {
                                        num = -1;
                                    }
                                    else if (image.Seek((long)offset) != (long)offset)
                                    {
                                        // A seek that does not land exactly on the requested
                                        // offset counts as a failure.
                                        num = -1;
                                    }
                                    else
                                    {
                                        // num is the byte count returned, which may be less than
                                        // length; -1 from Read is treated as an error below.
                                        num = image.Read(dataBuffer, (int)length);
                                    }
                                }

                                ulong _result = 0UL;
                                // On error the status becomes EBADF and the count zero, so no data
                                // bytes follow.
                                if (num == -1)
                                {
                                    _result = EBADF;
                                    num = 0;
                                }

                                // Construct reply message.
                                var result_buffer = BitConverter.GetBytes(_result);
                                // The reply is status, count, then count data bytes; a successful
                                // 512-byte read sends 0, 512 and 512 bytes.
                                stream.Write(result_buffer, 0, result_buffer.Length);
                                result_buffer = BitConverter.GetBytes((ulong)num);
                                stream.Write(result_buffer, 0, result_buffer.Length);
                                if (num > 0)
                                {
                                    stream.Write(dataBuffer, 0, num);
                                }
                                break;
                            }
                        case IMDPROXY_REQ_INFO:
                            {
                                // The info reply is the volume size followed by two fields that
                                // are both 1.
                                byte[] buffer = BitConverter.GetBytes(listener.VolumeSize);
                                stream.Write(buffer, 0, buffer.Length);
                                buffer = BitConverter.GetBytes(1UL);
                                stream.Write(buffer, 0, buffer.Length);
                                buffer = BitConverter.GetBytes(1UL);
                                stream.Write(buffer, 0, buffer.Length);
                                break;
                            }
                        case IMDPROXY_REQ_CONNECT:
                            {
                                // Status=0 which means connection accepted.
                                byte[] buffer = BitConverter.GetBytes(0UL);
                                stream.Write(buffer, 0, buffer.Length);
                                buffer = BitConverter.GetBytes(0UL);
                                stream.Write(buffer, 0, buffer.Length);
                                break;
                            }
                    }

                    // Runs after every request, including methods with no case, which get no
                    // reply.
                    stream.Flush();
                }
            }
        }
    }
}
