/*
 * Provides a read-only FileStream whose reads, seeks, length and position come from a FileHandle
 * rather than the base stream. The handle is either taken over from VirtualFileInfo or opened here
 * at address 0 for a path, and it is disposed with the stream. Without a handle, Read returns 0,
 * Seek returns -1, and Length and Position are 0.
 */
using System;
using System.IO;
using Fennetor.IO;
using Fennetor.IO.Driver;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO
{
    public class VirtualFileStream : FileStream
    {
        FileHandle file;

        /// <summary>
        /// Takes ownership of fileHandle, which may be null.
        /// </summary>
        internal VirtualFileStream(string path, FileHandle fileHandle)
            : base(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
        {
            file = fileHandle;
        }

        /// <summary>
        /// Rejects non-virtual paths with ArgumentException; if no disk image matches the path, or
        /// the handle fails to open, the stream is left without a handle.
        /// </summary>
        internal VirtualFileStream(string path, FileMode mode, FileAccess access, FileShare share) : base(path, mode, access, share)
        {
            if (!Utils.IsPathVirtual(path))
            {
                throw new ArgumentException(string.Format("VirtualFileStream: Incorrect filepath {0}", path));
            }
            
            Tuple<FileSystem, DiskHandle> initVars = DiskImageStorage.GetDiskImage(path);
            if (initVars == null)
            {
                return;
            }

            file = new FileHandle(initVars.Item2, initVars.Item1, 0, path, FileWalkFlagEnum.None);
            if (!file.IsOpened)
            {
                file.Dispose();
                file = null;
            }
        }

        public override bool CanRead
        {
            get { return file != null; }
        }

        public override bool CanSeek
        {
            get { return file != null; } 
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override void Flush()
        {
            // do nothing
        }

        public override long Length
        {
            get
            {
                if (file == null)
                {
                    return 0;
                }
                return file.Size;
            }
        }


        public override long Position
        {
            get
            {
                if (file == null)
                {
                    return 0;
                }
                return file.Offset;
            }
            set
            {
                Seek(value, SeekOrigin.Begin);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!CanRead)
            {
                return 0;
            }
            return file.Read(buffer, offset, count);
        }

        /// <summary>
        /// Converts the origin into an absolute offset for file.Seek and returns its result.
        /// Example: with Length 100, Seek(-10, End) asks for 90, and Seek(5, Current) at position
        /// 20 asks for 25; a positive offset from End returns -1.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            if (!CanSeek)
            {
                return -1;
            }
            long addr = offset;
           
            switch (origin)
            {
                case SeekOrigin.Begin:
                    //do nothing
                    break;

                case SeekOrigin.Current:
                    addr += this.Position;
                    break;

                case SeekOrigin.End:
                    if (addr > 0)
                    {
                        return -1L;
                    }
                    addr += this.Length;
                    break;
            };

            return file.Seek(addr);
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException(@"Manual FS prosessing does not allow to change file size");
        }

        /// <summary>
        /// Written data is dropped silently, and CanWrite reports false.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // do nothing
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing file after disposing it prevents a second Dispose from releasing the handle
            // again and turns later reads into no-ops.
            if (file != null)
            {
                file.Dispose();
                file = null;
            }

            base.Dispose(disposing);
        }
    }
}
