/*
 * Reads a RAM image as one flat file stream with no OS structure, so it reports an unknown image
 * type, a zero frame size and no processes. Each member forwards to the stream and returns -1 once
 * Dispose has released it.
 */
using System.Collections.Generic;

namespace Fennetor.IO.Driver
{
    internal sealed class SolidRamImageHandle
        : RamImageHandle
    {
        private SolidRamImageHandle(FileStream memStream)
        {
            this.memStream = memStream;
        }

        internal static SolidRamImageHandle Open(string memImagePath)
        {
            // Read-only access with ReadWrite sharing lets the file be opened while other handles
            // still have it open for writing.
            var streamImagePath = FileStream.Create(memImagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            if (streamImagePath == null)
            {
                return null;
            }
            // A stream that cannot be read is disposed by the using block before null is returned.
            if (!streamImagePath.CanRead)
            {
                using (streamImagePath)
                {
                    return null;
                }
            }
            return new SolidRamImageHandle(streamImagePath);
        }

        public override void Dispose()
        {
            if (memStream != null)
            {
                memStream.Dispose();
                memStream = null;
            }
        }

        public override int Read(byte[] buffer, int count)
        {
            if (memStream == null)
            {
                // The -1 result separates a disposed handle from a read that returned zero bytes.
                return -1;
            }

            return memStream.Read(buffer, count);
        }

        public override long Seek(long newOffset)
        {
            if (memStream == null) return -1;

            return memStream.Seek(newOffset);
        }

        public override long Position
        {
            get
            {
                if (memStream == null)
                {
                    return -1;
                }

                return memStream.Position;
            }
        }

        public override bool Open()
        {
            // Only reports readiness; the stream was already created by Open(string), so nothing
            // is opened here.
            return memStream != null && memStream.CanRead;
        }

        public override long Size()
        {
            if (memStream == null)
            {
                return -1;
            }

            return memStream.Size();
        }

        public override OsRamImgTypeEnum RamImageType
        {
            get
            {
                return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_UNKNOWN;
            }
        }

        public override uint FrameSize
        {
            get
            {
                return 0;
            }
        }

        public override System.Collections.Generic.IList<ProcessInfo> Processes
        {
            get
            {
                // A new empty list is built on each call, so anything a caller adds is not kept.
                return new List<ProcessInfo>();
            }
        }

        /// <summary>
        /// Set to null by Dispose; every member checks it before use.
        /// </summary>
        private FileStream memStream;
    }
}
