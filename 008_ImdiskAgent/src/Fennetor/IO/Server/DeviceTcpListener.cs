/*
 * Pairs a TCP listener with the disk image and the virtual device it serves, so that all three are
 * torn down together. The constructor opens the image and leaves image null if opening fails, so
 * callers must check it. Dispose releases the image, then the mount point, then the device, and
 * skips any of them that was never set.
 */
using Fennetor.IO.Driver.Interface;
using System;
using System.Net;
using System.Net.Sockets;

namespace Fennetor.IO.Server
{
    internal sealed class DeviceTcpListener : TcpListener, IDisposable
    {
        public ulong VolumeSize = 0;
        /// <summary>
        /// Sentinel meaning no device has been created yet, so Dispose skips device removal.
        /// </summary>
        private const uint notInitializedDriveNumber = 0xFFFFFFFF;

        public ImageHandle image = null;

        public uint DeviceNumber = notInitializedDriveNumber;
        public string RootPath = null;
        public string DriveLetter = null;

        public DeviceTcpListener(IPAddress ip, int port, ulong volumeSize, string imagePath)
            : base(ip, port)
        {
            VolumeSize = volumeSize;
            image = OpenDiskImage(imagePath);
        }

        private static ImageHandle OpenDiskImage(string filepath)
        {
            var result = new ImageHandle(filepath);
            if (!result.Open())
            {
                // Disposes the handle before returning null when Open fails, so a failed open
                // leaves nothing behind.
                using (result)
                {
                    return null;
                }
            }
            return result;
        }

        public void Dispose()
        {
            if (image != null)
            {
                image.Dispose();
                image = null;
            }
            if (!string.IsNullOrEmpty(RootPath))
            {
                ServerUtils.RemoveMountPointSafe(RootPath);
                RootPath = string.Empty;
            }
            if (DeviceNumber != notInitializedDriveNumber)
            {
                ServerUtils.ForceRemoveDeviceSafe(DeviceNumber);
                DeviceNumber = notInitializedDriveNumber;
            }
        }
    }
}
