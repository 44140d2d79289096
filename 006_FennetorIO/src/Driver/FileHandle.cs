/*
 * Wraps a native file record from the FSDriver library, located inside a disk image either by
 * filesystem address or by path. __FileHandle mirrors the native record layout and declares the
 * native calls. FileHandle holds a pointer to one record, runs native calls on it under a
 * per-instance lock, caches the size and turns the stored timestamps into DateTime values. A
 * FileHandle is either opened by its constructor from a disk, a filesystem and an address or path,
 * or it wraps a pointer that native code already opened. Once the pointer is null, reads return 0,
 * Seek returns -1 and the dates fall back to Utils.EmptyAttrTime.
 */
using System;
using System.Runtime.InteropServices;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO.Driver
{
/// <summary>
/// Sequential layout: the instance fields must keep the native record's order and types, since
/// FileHandle reads them through the pointer native code returns. The static extern methods take no
/// space in the struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
[Serializable]
internal struct __FileHandle
{
    /// <summary>
    /// Opens a file by path inside the filesystem found at the given offset and snapshot index.
    /// </summary>
    [DllImport("FSDriver.dll",
    EntryPoint = "OpenNativeFileByPath",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern __FileHandle* OpenFileInternal(IntPtr diskHandle, long offset,
        int snapshotIndex, [MarshalAs (UnmanagedType.LPWStr), In] string path, [In] FileWalkFlagEnum walkFlags);

    /// <summary>
    /// Same call keyed by a filesystem address instead of a path; the ulong argument selects this
    /// overload.
    /// </summary>
    [DllImport("FSDriver.dll",
        EntryPoint = "OpenNativeFileByAddr",
        CharSet = CharSet.Unicode,
        SetLastError = true,
        CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern __FileHandle* OpenFileInternal(IntPtr diskHandle, long offset,
        int snapshotIndex, ulong addr, [In] FileWalkFlagEnum walkFlags);

    [DllImport("FSDriver.dll",
    EntryPoint = "CloseFile",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern void CloseFile(__FileHandle* handle);
 
    [DllImport("FSDriver.dll",
    EntryPoint = "ReadFileInImage",
    CharSet = CharSet.Ansi,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int ReadFile(__FileHandle* handle, byte[] buffer, [In] long offset, [In] int length);

    [DllImport("FSDriver.dll",
    EntryPoint = "SeekFileInImage",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern Int64 Seek(__FileHandle* handle, [In] Int64 offset);

    /// <summary>
    /// Size and offset come from native code on each call; FileHandle caches only the size.
    /// </summary>
    [DllImport("FSDriver.dll",
    EntryPoint = "FileInImageSize",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern Int64 NativeSize(__FileHandle * handle);

    [DllImport("FSDriver.dll",
    EntryPoint = "FileInImageOffset",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern Int64 NativeOffset(__FileHandle * handle);

    /// <summary>
    /// Both hash calls fill the caller's buffer and return 0 on success, as FileHandle reads them.
    /// </summary>
    [DllImport("FSDriver.dll",
    EntryPoint = "CalculateMd5",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int CalculateMd5(__FileHandle* handle, byte[] buffer);

    [DllImport("FSDriver.dll",
    EntryPoint = "CalculateSha1",
    CharSet = CharSet.Unicode,
    SetLastError = true,
    CallingConvention = CallingConvention.Cdecl)]
    unsafe internal static extern int CalculateSha1(__FileHandle* handle, byte[] buffer);

    IntPtr fileHandlePtr;
    /// <summary>
    /// Every FileHandle date property converts these fields with Utils.UnixTimestampToDateTime.
    /// </summary>
    public Int64 lastFileContentModification;
    public Int64 lastFileContentAccessed;
    public Int64 lastFileMetadataStatusChange;
    public Int64 fileCreatedDate;
    public Int64 fileDeletedDate;
    public Int64 fileBackupDate;
    public Int64 mftFileCreateDate;
    public Int64 mftFileContentModification;
    public Int64 mftFileContentAccessed;
    public Int64 mftFileMetadataStatusChange;

    public UInt64 addr;
    public UInt64 parAddr;
    public FileType type;
    /// <summary>
    /// Allocation bit mask tested by IsAllocationFlagSet.
    /// </summary>
    public Int32 flags;

    /// <summary>
    /// True only when every bit of flag is set, so a flag value made of two bits needs both; a flag
    /// of 0 yields true.
    /// </summary>
    public bool IsAllocationFlagSet(FileAllocationType flag)
    {
        int toCheck = (int) flag;
        return (this.flags & toCheck) == toCheck;
    }
}
}

namespace Fennetor.IO.Driver
{
    using Interface;
    
    internal sealed class FileHandle : IDisposable
    {
        private DiskHandle diskHandle;
        private FileSystem fs;
        /// <summary>
        /// Guards the native pointer and serializes every native call made through it.
        /// </summary>
        object fileHandleLockObj = new object();

        private unsafe __FileHandle* fileHandle;

        FileWalkFlagEnum flags;
        private string filepath;

        /// <summary>
        /// Read without the lock; returns 0 when no record is open.
        /// </summary>
        public unsafe UInt64 Addr => (this.fileHandle == null) ? 0 : this.fileHandle->addr;
        public unsafe UInt64 ParAddr => (this.fileHandle == null) ? 0 : this.fileHandle->parAddr;
        public unsafe bool IsDeleted
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    return this.fileHandle != null &&
                           this.fileHandle->IsAllocationFlagSet(FileAllocationType.Deleted);
                }
            }
        }

        /// <summary>
        /// A value of -1 means the size has not been fetched yet; the first Size read fills it.
        /// </summary>
        long size = -1;

        /// <summary>
        /// Opens by addr when it is above 0 and by the cleaned path otherwise. If opening fails,
        /// the disk and filesystem references are dropped, leaving IsOpened false.
        /// </summary>
        public FileHandle(DiskHandle diskHandle, FileSystem fs,
            UInt64 addr, string filepath, FileWalkFlagEnum walkFlags)
        {
            this.diskHandle = diskHandle;
            this.filepath = Utils.CleanFilepath(filepath);
            this.flags = walkFlags;
            this.fs = fs;
            
            if(!Open(addr))
            {
                this.diskHandle = null;
                this.fs = null;
            }
        }

        /// <summary>
        /// Wraps a pointer that native code already opened, such as process memory. No disk or
        /// filesystem is kept and Open is not called. Dispose closes the pointer unless
        /// ResetFileHandle runs first.
        /// </summary>
        internal unsafe FileHandle(__FileHandle* fileHandle)
        {
            this.fileHandle = fileHandle;
        }

        public unsafe bool IsOpened => (this.fileHandle != null);

        /// <summary>
        /// Fails without locking when the disk has no native handle. A pointer that is already set
        /// is kept and reported as success, so a second Open does not reopen the file.
        /// </summary>
        unsafe bool Open(UInt64 addr)
        {
            if (this.diskHandle.diskHandle == IntPtr.Zero)
            {
                return false;
            }

            lock (this.fileHandleLockObj)
            {
                if (this.fileHandle != null)
                {
                    return true;
                }
                // An address of 0 means none was given, so the path lookup is used.
                if (addr > 0)
                {

                    this.fileHandle = __FileHandle.OpenFileInternal(
                                        this.diskHandle.diskHandle,
                                        this.fs.Offset,
                                        this.fs.SnapshotIndex,
                                        addr,
                                        this.flags);
                }
                else
                {
                    Configuration.Logger.Trace("PERF: Opening path {0}", this.filepath);
                    this.fileHandle = __FileHandle.OpenFileInternal(
                                         this.diskHandle.diskHandle,
                                         this.fs.Offset,
                                         this.fs.SnapshotIndex,
                                         this.filepath,
                                         this.flags);
                }

                return this.fileHandle != null;
            }
        }

        /// <summary>
        /// Returns 0 for a negative count, a closed handle, a range past the buffer end, a negative
        /// native result or an exception, so 0 covers both no data and failure. With a 10-byte
        /// buffer, offset 8 and count 4 give 12 &gt; 10, which returns 0 without a native call.
        /// </summary>
        public unsafe int Read(byte[] buffer, int offset, int count)
        {
            if (count < 0 || this.fileHandle == null)
            {
                return 0;
            }
            if (offset + count > buffer.Length)
            {
                return 0;
            }
            var ret = 0;
            try
            {
                lock (this.fileHandleLockObj)
                {
                    ret = __FileHandle.ReadFile(this.fileHandle, buffer, offset, count);
                }
                // Negative native results are folded into 0.
                if (ret < 0) ret = 0;
            }
            catch (Exception)
            {
                return 0;
            }
            return ret;
        }

        /// <summary>
        /// Moves the native read position and returns the native result, or -1 when closed.
        /// </summary>
        public unsafe Int64 Seek(Int64 offset)
        {
            if (this.fileHandle == null)
            {
                return -1;
            }

            lock (this.fileHandleLockObj)
            {
                return __FileHandle.Seek(this.fileHandle, offset);
            }
        }

        /// <summary>
        /// The first read caches the native size. A negative native result leaves size below 0, so
        /// the next read asks native code again.
        /// </summary>
        public unsafe Int64 Size
        {
            get
            {
                if (this.size < 0)
                {
                    lock (this.fileHandleLockObj)
                    {
                        this.size = __FileHandle.NativeSize(this.fileHandle);
                    }
                }
                return size;
            }
        }

        /// <summary>
        /// Not cached: each read asks native code for the current offset.
        /// </summary>
        public unsafe Int64 Offset
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    return __FileHandle.NativeOffset(this.fileHandle);
                }
            }
        }

        /// <summary>
        /// Drops the pointer without closing it, so a later Dispose skips CloseFile.
        /// DefragmentedRamImageHandle calls this before disposing its process readers.
        /// </summary>
        internal unsafe void ResetFileHandle()
        {
            lock (this.fileHandleLockObj)
            {
                this.fileHandle = null;
            }
            
        }
        /// <summary>
        /// Closes the record once and clears the pointer, so a second call only clears the
        /// references again.
        /// </summary>
        public unsafe void Dispose()
        {
            if (this.fileHandle != null)
            {
                lock (this.fileHandleLockObj)
                {
                    __FileHandle.CloseFile(this.fileHandle);
                    this.fileHandle = null;
                }
            }
            this.diskHandle = null;
            this.fs = null;
        }

        /// <summary>
        /// Every date property follows this pattern: read the field under the lock and convert it,
        /// or return Utils.EmptyAttrTime when no record is open.
        /// </summary>
        public unsafe DateTime LastFileContentModification
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->lastFileContentModification);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime LastFileContentAccessed
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->lastFileContentAccessed);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime LastFileMetadataStatusChange
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->lastFileMetadataStatusChange);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime FileCreatedDate
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->fileCreatedDate);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime FileDeletedDate
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->fileDeletedDate);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime FileBackupDate
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->fileBackupDate);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime MftFileCreateDate
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->mftFileCreateDate);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime MftFileContentModification
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->mftFileContentModification);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime MftFileContentAccessed
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->mftFileContentAccessed);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }
        public unsafe DateTime MftFileMetadataStatusChange
        {
            get
            {
                lock (this.fileHandleLockObj)
                {
                    if (this.fileHandle != null)
                    {
                        var fileInfo = this.fileHandle;
                        return Utils.UnixTimestampToDateTime(fileInfo->mftFileMetadataStatusChange);
                    }

                    return Utils.EmptyAttrTime;
                }
            }
        }

        /// <summary>
        /// Returns the 16-byte MD5 digest, or null when the handle is closed or the native call
        /// reports non-zero.
        /// </summary>
        public unsafe byte[] GetMd5()
        {
            if (this.fileHandle == null)
            {
                return null;
            }
            lock (this.fileHandleLockObj)
            {
                byte[] fh_md5 = new byte[16];

                int res = __FileHandle.CalculateMd5(this.fileHandle, fh_md5);

                return res == 0 ? fh_md5 : null;
            }
        }

        /// <summary>
        /// Gets the array of sha1
        /// </summary>
        public unsafe byte[] GetSha1()
        {
            if (this.fileHandle == null)
            {
                return null;
            }
            lock (this.fileHandleLockObj)
            {
                // 20 bytes is the SHA-1 digest length; a closed handle or a non-zero native result
                // gives null.
                byte[] fh_sha1 = new byte[20];

                int res = __FileHandle.CalculateSha1(this.fileHandle, fh_sha1);

                return res == 0 ? fh_sha1 : null;
            }
        }
    }

}
