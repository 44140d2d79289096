// Stand-in for ImDiskNet (LTR.IO.ImDisk), the .NET API of the ImDisk virtual disk driver, which
// does not exist here. Only the members the program uses are present. CreateDevice plays the
// driver's part for proxy devices: it connects to the given "host:port" as an ImDisk proxy client
// (IMDPROXY INFO, then READ of the whole volume) and makes the volume visible by writing the bytes
// it read to <EC_IMDISK_ROOT>/<drive letter>.img (default root: <temp>/imdisk). Keep mounted
// volumes small: the whole volume is read at mount time.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;

namespace LTR.IO.ImDisk
{
    /// <summary>
    /// Device creation flags (values of the ImDisk driver).
    /// </summary>
    [Flags]
    public enum ImDiskFlags : uint
    {
        ReadOnly = 0x00000001,
        DeviceTypeHD = 0x00000010,
        TypeProxy = 0x00000300,
        ProxyTypeTCP = 0x00002000
    }

    /// <summary>
    /// Native API declarations of the driver's user-mode library.
    /// </summary>
    public static class DLL
    {
        [Flags]
        public enum ImDiskAPIFlags : ulong
        {
            ForceDismount = 0x1
        }

        /// <summary>
        /// Geometry and size of a created device, as QueryDevice reports it.
        /// </summary>
        public struct ImDiskCreateData
        {
            public long DiskSize;
            public uint BytesPerSector;
        }
    }

    /// <summary>
    /// Driver control: here the stand-in is always loaded and of the right version.
    /// </summary>
    public class ImDiskControl : IDisposable
    {
        public bool CheckDriverVersion()
        {
            return true;
        }

        public void Dispose()
        {
        }
    }

    public static class ImDiskAPI
    {
        public const string RootVariable = "EC_IMDISK_ROOT";

        private const ulong IMDPROXY_REQ_NULL = 0;
        private const ulong IMDPROXY_REQ_INFO = 1;
        private const ulong IMDPROXY_REQ_READ = 2;
        private const int ReadChunk = 64 * 1024;
        private const uint DefaultBytesPerSector = 512;

        private sealed class Device
        {
            public string MountPoint;
            public TcpClient Connection;
            public DLL.ImDiskCreateData Data;
        }

        private static readonly Dictionary<uint, Device> devices = new Dictionary<uint, Device>();
        private static uint nextDeviceNumber;

        public static DLL.ImDiskAPIFlags APIFlags { get; set; }

        /// <summary>
        /// Folder where mounted volumes appear as &lt;letter&gt;.img files.
        /// </summary>
        public static string MountRoot
        {
            get
            {
                var root = Environment.GetEnvironmentVariable(RootVariable);
                return string.IsNullOrWhiteSpace(root) ? Path.Combine(Path.GetTempPath(), "imdisk") : root;
            }
        }

        public static void LoadDriver()
        {
        }

        public static void LoadHelperService()
        {
        }

        /// <summary>
        /// First letter from D to Z that no mounted volume uses, or '\0'.
        /// </summary>
        public static char FindFreeDriveLetter()
        {
            for (char letter = 'D'; letter <= 'Z'; letter++)
            {
                if (!File.Exists(MountFile(letter + ":")))
                {
                    return letter;
                }
            }
            return '\0';
        }

        /// <summary>
        /// Creates a read-only proxy device served over TCP at filename ("host:port") and mounts it
        /// on mountPoint ("X:").
        /// </summary>
        public static void CreateDevice(long diskSize, uint tracksPerCylinder, uint sectorsPerTrack, uint bytesPerSector,
            long imageOffset, ImDiskFlags flags, string filename, bool nativePath, string mountPoint,
            ref uint deviceNumber, IntPtr statusControl)
        {
            if ((flags & ImDiskFlags.TypeProxy) != ImDiskFlags.TypeProxy || (flags & ImDiskFlags.ProxyTypeTCP) != ImDiskFlags.ProxyTypeTCP)
            {
                throw new NotSupportedException("The ImDisk stand-in creates TCP proxy devices only");
            }
            int colon = filename.LastIndexOf(':');
            var client = new TcpClient(filename.Substring(0, colon), int.Parse(filename.Substring(colon + 1)));
            try
            {
                var stream = client.GetStream();
                Send(stream, IMDPROXY_REQ_INFO, 0, 0);
                ulong proxySize = ReadUInt64(stream);
                ReadUInt64(stream); // request alignment
                ReadUInt64(stream); // proxy flags
                if (diskSize <= 0)
                {
                    diskSize = (long)proxySize - imageOffset;
                }

                Directory.CreateDirectory(MountRoot);
                using (var volume = new FileStream(MountFile(mountPoint), FileMode.CreateNew, FileAccess.Write))
                {
                    var buffer = new byte[ReadChunk];
                    for (long done = 0; done < diskSize;)
                    {
                        int length = (int)Math.Min(ReadChunk, diskSize - done);
                        Send(stream, IMDPROXY_REQ_READ, (ulong)(imageOffset + done), (ulong)length);
                        ulong errorNumber = ReadUInt64(stream);
                        int got = (int)ReadUInt64(stream);
                        if (errorNumber != 0 || got <= 0)
                        {
                            throw new IOException(string.Format("Proxy read error {0} at offset {1}", errorNumber, imageOffset + done));
                        }
                        ReadExactly(stream, buffer, got);
                        volume.Write(buffer, 0, got);
                        done += got;
                    }
                }

                lock (devices)
                {
                    deviceNumber = nextDeviceNumber++;
                    devices[deviceNumber] = new Device
                    {
                        MountPoint = mountPoint,
                        Connection = client,
                        Data = new DLL.ImDiskCreateData
                        {
                            DiskSize = diskSize,
                            BytesPerSector = bytesPerSector != 0 ? bytesPerSector : DefaultBytesPerSector
                        }
                    };
                }
            }
            catch
            {
                client.Close();
                throw;
            }
        }

        public static DLL.ImDiskCreateData QueryDevice(uint deviceNumber)
        {
            lock (devices)
            {
                Device device;
                if (!devices.TryGetValue(deviceNumber, out device))
                {
                    throw new Win32Exception(2, "ImDisk device " + deviceNumber + " not found");
                }
                return device.Data;
            }
        }

        /// <summary>
        /// Removes the volume file of the mount point.
        /// </summary>
        public static void RemoveMountPoint(string mountPoint)
        {
            File.Delete(MountFile(mountPoint));
        }

        /// <summary>
        /// Ends the proxy connection of the device and forgets it.
        /// </summary>
        public static void RemoveDevice(uint deviceNumber)
        {
            Device device;
            lock (devices)
            {
                if (!devices.TryGetValue(deviceNumber, out device))
                {
                    throw new Win32Exception(2, "ImDisk device " + deviceNumber + " not found");
                }
                devices.Remove(deviceNumber);
            }
            try
            {
                Send(device.Connection.GetStream(), IMDPROXY_REQ_NULL, 0, 0);
            }
            catch (Exception)
            {
                // the proxy may already have closed the connection
            }
            device.Connection.Close();
            File.Delete(MountFile(device.MountPoint));
        }

        private static string MountFile(string mountPoint)
        {
            return Path.Combine(MountRoot, mountPoint.TrimEnd(':', '\\', '/').ToUpperInvariant() + ".img");
        }

        private static void Send(NetworkStream stream, ulong request, ulong offset, ulong length)
        {
            var message = BitConverter.GetBytes(request).Concat(BitConverter.GetBytes(offset)).Concat(BitConverter.GetBytes(length)).ToArray();
            stream.Write(message, 0, message.Length);
            stream.Flush();
        }

        private static ulong ReadUInt64(NetworkStream stream)
        {
            var buffer = new byte[8];
            ReadExactly(stream, buffer, buffer.Length);
            return BitConverter.ToUInt64(buffer, 0);
        }

        private static void ReadExactly(NetworkStream stream, byte[] buffer, int count)
        {
            for (int done = 0; done < count;)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                {
                    throw new IOException("ImDisk proxy closed the connection");
                }
                done += read;
            }
        }
    }
}
