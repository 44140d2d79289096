/*
 * Presents one volume shadow copy snapshot as a seekable IDataSource whose offsets run from 0 to
 * the snapshot volume size. The constructor asks FSDriver for a native reader over the disk
 * handle. Seek, Position and Read then convert between snapshot offsets and reader positions by
 * adding or subtracting the filesystem offset. Dispose closes the native reader and then disposes
 * the DiskHandle, so a SnapshotReader owns the handle it was given.
 */
using System;
using System.Linq;
using System.Security;
using Fennetor.IO.Driver.Native;
using System.Runtime.InteropServices;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Driver.Interface.VSC;
using System.Runtime.ExceptionServices;

namespace Fennetor.IO.Driver.VSC
{
    public sealed class SnapshotReader : IDataSource
    {
        public SnapshotReader(DiskHandle diskHandle, Snapshot snapshot)
        {
            this.diskHandle = diskHandle;
            fsOffset = snapshot.FsInfo.Offset;
            size = (long)snapshot.VolumeSize;
            // The reader is null when the disk handle is already closed or no stream exists for
            // this snapshot; Open then reports false and Read returns 0.
            reader = GetVscReader(diskHandle, snapshot);
        }

        private long GlobalPosition
        {
            get
            {
                return reader == null ? -1 : reader.Position;
            }
        }

        public bool Open()
        {
            // Opening means positioning at snapshot offset 0, which also confirms that the native
            // seek works.
            return reader != null && Seek(0) == 0;
        }

        public long Position
        {
            get
            {
                // Converts the reader position back to a snapshot offset: with fsOffset 1048576
                // and the reader at 1052672, this gives 4096.
                return reader == null ? -1 : GlobalPosition - fsOffset;
            }
        }

        public int Read(byte[] buffer, int count)
        {
            // The count is clamped to the bytes left: with size 1000, Position 900 and count 512,
            // at most 100 bytes are read, and at or past the end nothing is read.
            count = (int)Math.Min(count, size - Position);
            if (count <= 0 || reader == null) return 0;
            return reader.Read(buffer, count);
        }

        public long Seek(long offset)
        {
            // Offsets outside 0..size fail with -1. A valid offset is shifted by fsOffset and
            // succeeds only if the reader lands exactly on that position.
            if (offset > size || offset < 0 || reader == null) return -1;

            long position = fsOffset + offset;

            return reader.Seek(position) == position ? offset : -1;
        }

        public long Size()
        {
            return size;
        }

        private DiskHandle diskHandle;
        private ImageHandle reader;
        private long fsOffset;
        private long size;
        
        #region Native wrapper methods

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetVscReader", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern __ImageHandle* __GetVscReader(IntPtr diskHandle, long offset, uint storeIndex);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "CloseVscReader", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern void __CloseVscReader(__ImageHandle* nativeVscImgHandle);

        #endregion

        #region Private methods

        /// <summary>
        /// Lets the catch block see corrupted-state exceptions, such as access violations from the
        /// native call, so it can log them before rethrowing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        unsafe private static ImageHandle GetVscReader(DiskHandle diskHandle, Snapshot snapshot)
        {
            try
            {
                // A zero pointer means the DiskHandle has been disposed, so the native call is
                // skipped.
                if (diskHandle.diskHandle == IntPtr.Zero)
                {
                    Configuration.Logger.Trace("DiskHandle already disposed");
                    return null;
                }

                //Raw function call with correct unmanaged handle being passed
                __ImageHandle* nativeVscImgHandle = __GetVscReader(
                    diskHandle.diskHandle, snapshot.FsInfo.Offset, snapshot.StoreIndex);

                if ((IntPtr)nativeVscImgHandle == IntPtr.Zero) // no stream is available
                {
                    Configuration.Logger.Trace("VSC stream is corrupted");
                    return null;
                }

                return new ImageHandle(nativeVscImgHandle);
            }
            catch(Exception ex)
            {
                Configuration.Logger.LogError("IO: ", ex);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe private static void CloseVscReader(ImageHandle reader)
        {
            if (reader == null)
            {
                return;
            }
            try
            {
                using (reader)
                {
                    // The native pointer is detached from the wrapper before __CloseVscReader
                    // releases it, and the using block then disposes the wrapper with its pointer
                    // already null.
                    __ImageHandle* handle = reader.imageHandle;
                    reader.imageHandle = null;
                    __CloseVscReader(handle);
                }
            }
            catch (Exception ex)
            {
                Configuration.Logger.LogError("IO: ", ex);
                throw;
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // The reader is closed inside the using block, so it is released before the DiskHandle
            // it was created from is disposed.
            using (diskHandle)
            {
                CloseVscReader(reader);
                reader = null;
            }
            diskHandle = null;
        }

        #endregion
    }
}
