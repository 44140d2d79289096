/*
 * Exposes a file stored inside a disk image known to DiskImageStorage, answering size, deletion
 * state, timestamps and hashes through one lazily opened FileHandle. That handle is opened on
 * first use by whichever thread gets there first, while other threads wait on an event. The disk
 * and file-system objects come either from the directory listing that created the instance or from
 * a lookup by path. OpenRead gives each stream its own handle. Dispose is skipped while an owning
 * directory cache is alive, whereas DisposeImmediate releases the shared handle and event
 * regardless.
 */
using System;
using Fennetor.IO.Driver;
using Fennetor.IO.Driver.Interface;
using static Fennetor.IO.Configuration;
using Fennetor.IO.UFED;
using System.IO;
using System.Threading;

namespace Fennetor.IO
{
    internal sealed class VirtualFileInfo : IFileInfo, IDisposable
    {
        /// <summary>
        /// displayed file path
        /// </summary>
        public string FullName
        {
            get;
            private set;
        }


        /// <summary>
        /// Points to ready to read sleuthkit's FS
        /// </summary>
        private FileSystem fs;

        /// <summary>
        /// Sleuthkit's file descriptor
        /// </summary>
        internal DiskHandle diskHandle;


        /// <summary>
        /// file addr
        /// </summary>
        public ulong NativeAddress { get; private set; }

        /// <summary>
        /// Node address of the parent directory; 0 makes Directory treat the file as sitting in the
        /// root.
        /// </summary>
        private ulong parAddr;


        /// <summary>
        /// Set only by the listing constructor; while it is non-null and its Disposing flag is not
        /// 1, Locked is true and Dispose does nothing.
        /// </summary>
        private VirtualDirectoryInfo cacheOwner;

        /// <summary>
        /// File internalHandle, specified that id points to file inside dmg-file opened in read only access, 
        /// and storage lives until initial windows libimdisk emulated filesytem-disk id plugged in.
        /// </summary>
        private FileHandle Handle
        {
            get
            {
                // Only the first caller swaps 0 to 1 and opens the handle; handleInitialized is
                // never reset, so a failed open is not retried and later calls get null.
                if (Interlocked.CompareExchange(ref handleInitialized, 1, 0) == 0)
                {
                    try
                    {
                        internalHandle = OpenHandle();
                        if (internalHandle == null)
                        {
                            return null;
                        }
                        if (!internalHandle.IsOpened)
                        {
                            internalHandle.Dispose();
                            internalHandle = null;
                            return null;
                        }
                        // Copies the addresses the handle reports, so a path-only instance, whose
                        // NativeAddress starts at 0, picks up the real node and parent addresses.
                        if (NativeAddress != internalHandle.Addr)
                            NativeAddress = internalHandle.Addr;

                        //already assigned, just to be sure
                        if (parAddr != internalHandle.ParAddr)
                            parAddr = internalHandle.ParAddr;
                    }
                    finally
                    {
                        // Set in finally so that threads waiting below are released even when
                        // opening fails or throws.
                        handleInitializedEvent.Set();
                    }
                }

                // Threads that lost the race block here until the opener finishes, then share the
                // same internalHandle, which may be null.
                if (!handleInitializedEvent.WaitOne())
                {
                    return null;
                }

                return internalHandle;
            }
        }

        private FileHandle internalHandle = null;

        private int handleInitialized = 0;
        private int disposing = 0;


        private ManualResetEvent handleInitializedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Fetches the disk and file system by FullName when none were supplied, then creates a new
        /// FileHandle at NativeAddress on every call; the caller owns the returned handle.
        /// </summary>
        private FileHandle OpenHandle()
        {
            if (diskHandle == null)
            {
                Tuple<FileSystem, DiskHandle> initVars = DiskImageStorage.GetDiskImage(FullName);
                if (initVars == null)
                {
                    Logger.Trace("Probably disk is detached. File cannot be opened {0}", FullName);
                    return null;
                }
                diskHandle = initVars.Item2;
                fs = initVars.Item1;
            }

            return new FileHandle(diskHandle, fs, NativeAddress, FullName, FileWalkFlagEnum.None);
        }

        /// <summary>
        /// Points to probably proxied file
        /// </summary>
        private string physicalFileLocation = string.Empty;
        public string PhysicalFileLocation
        {
            get
            {
                // The content is copied once and its temporary path cached; if the copy yields an
                // empty path, the next read tries again.
                if (!string.IsNullOrEmpty(physicalFileLocation))
                {
                    return physicalFileLocation;
                }

                physicalFileLocation = FileInfo.CopyContentIntoTheTemporaryFile(this);
                return physicalFileLocation;
            }
        }

        // must be initialized with full path name. otherwise will behave inadequately
        internal VirtualFileInfo(string fullpath)
        {
            // For a non-virtual path only a trace is logged and FullName stays null.
            if (!Utils.IsPathVirtual(fullpath))
            {
                Logger.Trace("Incorrect API usage VirtualFileInfo::ctor");
                return;
            }

            FullName = fullpath;
        }

        /// <summary>
        /// Built from a directory-listing entry; reusing the listing's disk and file system lets
        /// OpenHandle skip the path lookup.
        /// </summary>
        internal VirtualFileInfo(DiskHandle diskHandle, FileSystem fs, VirtualDirectoryInfo cacheOwner, NATIVE_IO_FIND_DATA file)
            : this(file.cFileName)
        {
            this.diskHandle = diskHandle;
            this.fs = fs;
            this.cacheOwner = cacheOwner;

            parAddr = file.parAddr;
            NativeAddress = file.nodeAddr;
        }

        #region IFileInfo
        public bool Exists
        {
            get
            {
                // Each property goes through Handle, so whichever is read first triggers the open;
                // without a handle they fall back to false, 0 or Utils.EmptyAttrTime.
                return Handle == null
                    ? false
                    : Handle.IsOpened;
            }
        }

        public long Length
        {
            get
            {
                return Handle == null
                    ? 0
                    : Handle.Size;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return Handle == null
                    ? false
                    : Handle.IsDeleted;
            }
        }

        #region temporal attributes


        public DateTime CreationTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.FileCreatedDate;
            }
        }

        public DateTime LastAccessTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.LastFileContentAccessed;
            }
        }

        public DateTime LastWriteTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.LastFileContentModification;
            }
        }

        public DateTime LastFileMetadataStatusChangeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.LastFileMetadataStatusChange;
            }
        }
        #endregion

        #region temporal attributes of mft stream
        public DateTime MftCreationTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.MftFileCreateDate;
            }
        }


        public DateTime MftLastWriteTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.MftFileContentModification;
            }
        }


        public DateTime MftLastAccessTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.MftFileContentAccessed;
            }
        }


        public DateTime MftLastFileMetadataStatusChangeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.MftFileMetadataStatusChange;
            }
        }

        public DateTime DeletionTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.FileDeletedDate;
            }
        }


        public DateTime BackupTimeUtc
        {
            get
            {
                return Handle == null
                    ? Utils.EmptyAttrTime
                    : Handle.FileBackupDate;
            }
        }
        #endregion

        public bool Locked
        {
            get
            {
                return (cacheOwner != null && cacheOwner.Disposing != 1);
            }
        }


        /// <summary>
        /// Close sleuthkit's descriptor
        /// </summary>
        public void Dispose()
        {
            if (Locked)
            {
                return;
            }

            DisposeImmediate();
        }

        public void DisposeImmediate()
        {
            // The flag only stops two disposals from running at once; it is reset in finally, so a
            // later call runs again over fields that are already null.
            if (Interlocked.CompareExchange(ref disposing, 1, 0) != 0)
            {
                return;
            }

            try
            {
                fs = null;
                diskHandle = null;

                // The empty using blocks dispose the handle and the event; a null internalHandle
                // is skipped.
                using (internalHandle)
                using (handleInitializedEvent)
                {
                }

                internalHandle = null;
                handleInitializedEvent = null;
                cacheOwner = null;
            }
            finally
            {
                disposing = 0;
            }
        }


        public DirectoryInfo Directory
        {
            get
            {
                string parentDirString = Path.GetDirectoryName(FullName);

                // With a known parent address, the parent is opened directly on the same disk and
                // file system; otherwise a path-only directory is returned.
                if (parAddr > 0)
                {
                    return new VirtualDirectoryInfo(diskHandle, fs, null, new NATIVE_IO_FIND_DATA()
                    {
                        cFileName = parentDirString,
                        nodeAddr = parAddr
                    });
                }
                else 
                {
                    // root
                    return new VirtualDirectoryInfo(parentDirString);
                }
            }
        }

        public FileStream OpenRead()
        {
            // Exists forces the shared handle open first, then the stream gets its own handle from
            // OpenHandle, so disposing the stream leaves the shared handle open.
            if (!Exists)
            {
                return null;
            }
            FileHandle fsHandle = OpenHandle();
            return new VirtualFileStream(this.FullName, fsHandle);
        }


        public void Delete()
        {
            throw new NotSupportedException("File can not be deleted from image");
        }

        #endregion

        public bool ReadAccessGranted
        {
            get
            {
                return Exists;
            }
        }

        public byte[] GetMd5()
        {
            // Exists must be true so that Handle is non-null here; null means the file could not
            // be opened.
            if (Exists)
            {
                return Handle.GetMd5();
            }
            return null;
        }

        public byte[] GetSha1()
        {
            if (Exists)
            {
                return Handle.GetSha1();
            }
            return null;
        }
    }
}
