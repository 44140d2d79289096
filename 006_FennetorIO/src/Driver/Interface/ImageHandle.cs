using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Fennetor.IO.Driver.Physical;

namespace Fennetor.IO.Driver.Interface
{
    /// <summary>
    /// Image handle of the native driver (FSDriver.dll); opaque to managed code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct __ImageHandle
    {
    }

    /// <summary>
    /// Byte stream of a disk image or drive. Raw images (one file or numbered parts .001, .002…)
    /// and block devices are read with managed streams, EWF images (.E01…) through libewf;
    /// \\.\PhysicalDriveN names stand for the files PhysicalDiskSettings lists. Handles made by
    /// the native driver (imageHandle) are not read here, as the driver is not present.
    /// </summary>
    unsafe public sealed class ImageHandle : IDataSource
    {
        /// <summary>
        /// Handle of the native driver, null for images read by managed code.
        /// </summary>
        internal __ImageHandle* imageHandle;

        private readonly string imagePath;
        private readonly List<System.IO.Stream> parts = new List<System.IO.Stream>();
        private readonly List<long> partOffsets = new List<long>();
        private EWF.Handle ewfHandle;
        private long size = -1;
        private long position;

        public ImageHandle(string path)
        {
            imagePath = PhysicalDiskSettings.ResolveDeviceName(path) ?? path;
        }

        internal ImageHandle(__ImageHandle* handle)
        {
            imageHandle = handle;
        }

        public long Position => position;

        /// <summary>
        /// Opens the image (once); false when it cannot be read.
        /// </summary>
        public bool Open()
        {
            if (size >= 0)
            {
                return true;
            }
            if (string.IsNullOrEmpty(imagePath))
            {
                return false;
            }
            try
            {
                if (Path.IsSmartOrEncase(imagePath))
                {
                    OpenEwf();
                }
                else
                {
                    OpenRaw();
                }
                position = 0;
                return true;
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError(string.Format("Image '{0}' can not be opened", imagePath), e);
                CloseAll();
                return false;
            }
        }

        private void OpenEwf()
        {
            ewfHandle = new EWF.Handle();
            ewfHandle.Open(Utils.CollectEncaseImageParts(imagePath).ToArray(), EWF.LIBEWF_ACCESS_FLAGS.LIBEWF_ACCESS_FLAG_READ);
            size = (long)ewfHandle.GetMediaSize();
        }

        private void OpenRaw()
        {
            long deviceSize = PhysicalDiskSettings.GetBlockDeviceSize(imagePath);
            var partNames = deviceSize >= 0 ? new List<string> { imagePath } : Utils.CollectRawImageParts(imagePath);
            long total = 0;
            foreach (var partName in partNames)
            {
                var stream = new System.IO.FileStream(partName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                parts.Add(stream);
                partOffsets.Add(total);
                total += deviceSize >= 0 ? deviceSize : stream.Length;
            }
            size = total;
        }

        /// <summary>
        /// Reads from the current position; returns the bytes read (less at the end of the image)
        /// or -1 on error.
        /// </summary>
        public int Read(byte[] buffer, int count)
        {
            if (!Open())
            {
                return -1;
            }
            try
            {
                count = (int)Math.Max(0, Math.Min(count, size - position));
                int done = ewfHandle != null ? ReadEwf(buffer, count) : ReadRaw(buffer, count);
                if (done > 0)
                {
                    position += done;
                }
                return done;
            }
            catch (Exception e)
            {
                Configuration.Logger.LogError(string.Format("Image '{0}' read error at {1}", imagePath, position), e);
                return -1;
            }
        }

        private int ReadEwf(byte[] buffer, int count)
        {
            if (ewfHandle.SeekOffset(position) != position)
            {
                return -1;
            }
            var data = buffer;
            if (count < buffer.Length)
            {
                // libewf fills from the buffer start; the count limits it to the requested bytes.
                data = new byte[count];
            }
            int done = count == 0 ? 0 : ewfHandle.ReadBuffer(data, count);
            if (done > 0 && data != buffer)
            {
                Array.Copy(data, buffer, done);
            }
            return done;
        }

        private int ReadRaw(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                long at = position + done;
                int part = partOffsets.FindLastIndex(offset => offset <= at);
                var stream = parts[part];
                stream.Position = at - partOffsets[part];
                long partEnd = part + 1 < partOffsets.Count ? partOffsets[part + 1] : size;
                int read = stream.Read(buffer, done, (int)Math.Min(count - done, partEnd - at));
                if (read <= 0)
                {
                    break;
                }
                done += read;
            }
            return done;
        }

        /// <summary>
        /// Moves to an absolute offset; returns it, or -1 when it lies outside the image.
        /// </summary>
        public long Seek(long offset)
        {
            if (!Open() || offset < 0 || offset > size)
            {
                return -1;
            }
            position = offset;
            return position;
        }

        public long Size()
        {
            return Open() ? size : -1;
        }

        /// <summary>
        /// Encrypted images are not supported by the managed reader.
        /// </summary>
        public bool SetPassword(string password, byte[] encryptionData)
        {
            return false;
        }

        private void CloseAll()
        {
            parts.ForEach(part => part.Dispose());
            parts.Clear();
            partOffsets.Clear();
            if (ewfHandle != null)
            {
                using (ewfHandle)
                {
                    try
                    {
                        ewfHandle.Close();
                    }
                    catch (Exception e)
                    {
                        // A handle whose open failed has nothing to close.
                        Configuration.Logger.Trace("Image '{0}' close: {1}", imagePath, e.Message);
                    }
                }
                ewfHandle = null;
            }
            size = -1;
        }

        public void Dispose()
        {
            CloseAll();
        }
    }
}
