/*
 * Represents a directory inside a disk image: a native directory handle is opened lazily through
 * the disk image storage and supplies existence, reparse state, timestamps and child listings.
 * Listings pass from the handle's native find data through ToFileInfo or ToDirectoryInfo, which
 * build child objects sharing this directory's disk handle and file system. CacheEntries can fill
 * in-memory child lists that later listings read instead of the handle, and DropCachedEntries
 * frees them. Children created for the cache record this directory as cacheOwner, and their plain
 * Dispose does nothing unless the owner is currently disposing. Recursive searches descend by
 * calling each child directory's own GetFiles or GetDirectories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Fennetor.IO.Driver;
using Fennetor.IO.Driver.Interface;

using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;
using Path = Fennetor.IO.Path;
using Utils = Fennetor.IO.Driver.Interface.Utils;

namespace Fennetor.IO
{
    public sealed class VirtualDirectoryInfo : DirectoryInfo
    {
        /// <summary>
        /// Bit tested in the native allocation flags: flags 3 gives 3 &amp; 2 = 2, so deleted;
        /// flags 1 gives 0, so not deleted.
        /// </summary>
        private const uint DeletedFlag = 2;

        /// <summary>
        /// fs and diskHandle come from the constructor for child entries, or are looked up by path
        /// in OpenHandle when still null.
        /// </summary>
        private FileSystem fs;
        private DiskHandle diskHandle;
        /// <summary>
        /// Set only for children built by CacheEntries; Dispose checks its Disposing field.
        /// </summary>
        private VirtualDirectoryInfo cacheOwner;

        /// <summary>
        /// addr and parAddr start from native find data so OpenHandle can pass them on. They are
        /// overwritten with the opened handle's inode values, or reset to 0 when the handle is
        /// null.
        /// </summary>
        private ulong parAddr;
        public override ulong NativeAddress => addr;
        public override ulong NativeParentAddress => parAddr;

        private ulong addr;

        private uint flags;
        public override bool IsDeleted => (flags & DeletedFlag) == DeletedFlag;
        private static IIoLogger Logger => Configuration.Logger;

        /// <summary>
        /// handleInitializedEvent lets threads that lose the race on handleInitialized wait until
        /// the winning thread has finished opening the handle.
        /// </summary>
        private readonly ManualResetEvent handleInitializedEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent cacheInitializedEvent = new ManualResetEvent(false);
        private int handleInitialized;

        private DirectoryHandle Handle
        {
            get
            {
                // Only the first caller flips handleInitialized from 0 to 1 and opens the handle.
                // Because the flag is never reset, a failed open is not retried, and after
                // disposal Handle keeps returning null.
                if (Interlocked.CompareExchange(ref handleInitialized, 1, 0) == 0)
                {
                    try
                    {
                        internalHandle = OpenHandle();
                    }
                    finally
                    {
                        // Set in finally so that waiting threads are released even if OpenHandle
                        // throws.
                        handleInitializedEvent.Set();
                    }
                }
                if (handleInitializedEvent.WaitOne() == false)
                    return null;
                // The addresses are recopied from the handle on every access, so a missing handle
                // leaves both at 0.
                addr = 0;
                parAddr = 0;

                if (internalHandle != null)
                {
                    addr = internalHandle.INode;
                    parAddr = internalHandle.ParentINode;
                }
                return internalHandle;
            }
        }

        private DirectoryHandle internalHandle;

        private DirectoryHandle OpenHandle()
        {
            // Instances built from a path alone have no disk handle yet and resolve the image and
            // file system from FullPath here.
            if (diskHandle == null)
            {
                var fsLayer = DiskImageStorage.GetDiskImage(FullPath);
                // With no image for the path, null is returned, so Exists is false and every
                // timestamp is Utils.EmptyAttrTime.
                if (fsLayer == null)
                {
                    Logger.Trace("Probably drive is detached. Directory cannot be opened {0}", FullName);
                    return null;
                }
                fs = fsLayer.Item1;
                diskHandle = fsLayer.Item2;
            }
            // Known node addresses from find data are passed along; both are 0 for path-only
            // instances.
            return diskHandle.OpenDirectory(fs, FullPath, addr, parAddr);
        }

        /// <summary>
        /// name is assigned only when Utils.IsPathVirtual accepts the trimmed path.
        /// </summary>
        internal VirtualDirectoryInfo(string fullpath)
            : base(Utils.TrimEndSlashes(fullpath))
        {
            parAddr = 0;
            addr = 0;
            // for unmounted partitions we need to know name
            // will be another directory with name like this "vol_0x151515" 
            if (Utils.IsPathVirtual(FullPath))
            {
                name = Path.GetFileName(FullPath);
            }
        }

        /// <summary>
        /// Expects findData.cFileName to already hold the full path; ToDirectoryInfo and Parent
        /// prepare it that way.
        /// </summary>
        internal VirtualDirectoryInfo(DiskHandle handle, FileSystem fs, VirtualDirectoryInfo cacheOwner,
                                      NATIVE_IO_FIND_DATA findData)
            : this(findData.cFileName)
        {
            diskHandle = handle;
            this.fs = fs;
            this.cacheOwner = cacheOwner;
            parAddr = findData.parAddr;
            addr = findData.nodeAddr;
            flags = findData.allocationFlag;
        }

        public override bool IsReparsePoint()
        {
            return Handle?.IsReparsePoint() ?? false;
        }

        public override bool Exists => Handle?.IsOpened ?? false;

        private string name;
        public override string Name => name;

        public override string FullName => FullPath;

        /// <summary>
        /// 1 while DisposeImmediate is running; cached children read it to decide whether Dispose
        /// may proceed.
        /// </summary>
        internal int Disposing;

        public override void Dispose()
        {
            // A cached child ignores Dispose unless its owner is mid-disposal; the owner releases
            // it through DropCachedEntries instead.
            if (cacheOwner != null && cacheOwner.Disposing != 1)
                return;
            DisposeImmediate();
        }

        private void DisposeImmediate()
        {
            // The compare-exchange makes concurrent or reentrant disposal return at once.
            if (Interlocked.CompareExchange(ref Disposing, 1, 0) != 0)
                return;
            try
            {
                // Cached children are released first, while this object's references are still
                // intact.
                DropCachedEntries();

                diskHandle = null;
                fs = null;
                cacheOwner = null;
                if (internalHandle != null)
                {
                    internalHandle.Dispose();
                    internalHandle = null;
                }
            }
            finally
            {
                // Reset so a later Dispose can run again; the references are already null by then.
                Disposing = 0;
            }
        }

        public override IEnumerable<FileInfo> GetFiles(string pattern, SearchOption searchOption)
        {
            return GetFilesInternal(pattern, searchOption);
        }

        public override IEnumerable<string> GetFileNames(string pattern, SearchOption searchOption)
        {
            foreach (var file in GetFiles(pattern, searchOption))
            {
                // Each FileInfo is disposed once the caller advances past its name or stops
                // enumerating.
                using (file)
                {
                    yield return file.FullName;
                }
            }
        }

        private FileInfo ToFileInfo(NATIVE_IO_FIND_DATA fileData, bool cached = false)
        {
            // Leading slashes are stripped so the child name is appended to this directory's full
            // name rather than treated as a separate root.
            var trim = fileData.cFileName.TrimStart(new[] {'\\', '/'});
            var fullPath = Path.Combine(FullName, trim);
            fileData.cFileName = fullPath;
            // Passing this as owner only for cached entries keeps them alive across callers'
            // Dispose calls.
            var fileInfo = new VirtualFileInfo(diskHandle, fs, cached ? this : null, fileData);
            return FileInfo.Create(fileInfo);
        }

        public override void CacheEntries()
        {
            // Only the first caller while caching is off fills the lists; later calls return until
            // DropCachedEntries clears the flag.
            if (Interlocked.CompareExchange(ref cacheEnabled, 1, 0) != 0)
                return;

            try
            {
                // ToList reads every child immediately; a null handle gives empty lists.
                files = Handle?.GetFiles().Select((file) => ToFileInfo(file, true)).ToList() ?? new List<FileInfo>();
                directories = Handle?.GetDirectories().Select((dir) => ToDirectoryInfo(dir, true)).ToList() ?? new List<VirtualDirectoryInfo>();
            }
            finally
            {
                // Set in finally so readers blocked in GetFilesFromCache or
                // GetDirectoriesFromCache are released even if enumeration throws.
                cacheInitializedEvent.Set();
            }
        }

        private int cacheEnabled;
        private IList<FileInfo> files;
        private IList<VirtualDirectoryInfo> directories;

        public override void DropCachedEntries()
        {
            try
            {
                // Exchange detaches each list atomically, so concurrent drops cannot dispose the
                // same list twice.
                var fileList = Interlocked.Exchange(ref files, null);
                var dirList = Interlocked.Exchange(ref directories, null);

                if (fileList != null)
                {
                    foreach (var file in fileList)
                    {
                        file.DisposeImmediate();
                    }
                }
                if (dirList != null)
                {
                    foreach (var dir in dirList)
                    {
                        dir.DisposeImmediate();
                    }
                }
            }
            finally
            {
                // The event is reset before caching is turned off, so later listings read the live
                // handle until CacheEntries runs again.
                cacheInitializedEvent.Reset();
                Interlocked.Exchange(ref cacheEnabled, 0);
            }
        }

        private IEnumerable<FileInfo> GetFilesFromCache()
        {
            // With caching on, this waits for CacheEntries to finish and returns the shared list.
            // Otherwise children are built from the handle without an owner, so the caller's
            // Dispose frees them.
            if (cacheEnabled == 1)
            {
                if (!cacheInitializedEvent.WaitOne())
                    return new List<FileInfo>();
                return files;
            }
            return Handle.GetFiles().Select(file => ToFileInfo(file));
        }

        private IEnumerable<FileInfo> IterateOverFiles()
        {
            // Reading Exists opens the handle on first use.
            if (!Exists)
            {
                yield break;
            }
            using (var resultEnumerable = GetFilesFromCache().GetEnumerator())
            {
                while (resultEnumerable.MoveNext())
                {
                    yield return resultEnumerable.Current;
                }
            }
        }

        private IEnumerable<FileInfo> GetFilesInternal(string pattern, SearchOption searchOption)
        {
            if (!Exists)
            {
                yield break;
            }

            var matcher = Utils.FileMatcher.Create(pattern);
            // A null matcher yields no files, whereas GetDirectoriesInternal treats a null matcher
            // as matching every directory.
            if (matcher == null) yield break;

            using (var resultEnumerable = IterateOverFiles().GetEnumerator())
            {
                while (resultEnumerable.MoveNext())
                {
                    if (!matcher.IsMatch(resultEnumerable.Current.Name))
                        continue;
                    yield return resultEnumerable.Current;
                }
            }

            if (searchOption != SearchOption.AllDirectories)
            {
                yield break;
            }
            // For recursive searches each subdirectory gathers files with the same pattern through
            // its own GetFiles and is disposed once they are enumerated.
            using (var resultDirectories = GetDirectories().GetEnumerator())
            {
                while (resultDirectories.MoveNext())
                {
                    using (var directory = resultDirectories.Current)
                        using (var resultFiles = directory.GetFiles(pattern, searchOption).GetEnumerator())
                        {
                            while (resultFiles.MoveNext())
                            {
                                yield return resultFiles.Current;
                            }
                        }
                }
            }
        }

        public override IEnumerable<DirectoryInfo> GetDirectories(string pattern, SearchOption searchOption)
        {
            return GetDirectoriesInternal(pattern, searchOption);
        }

        public override IEnumerable<string> GetDirectoryNames(string pattern, SearchOption searchOption)
        {
            foreach (var directory in GetDirectories(pattern, searchOption))
            {
                using (directory)
                {
                    yield return directory.FullName;
                }
            }
        }

        private VirtualDirectoryInfo ToDirectoryInfo(NATIVE_IO_FIND_DATA dirData, bool cached = false)
        {
            var trim = dirData.cFileName.TrimStart(new[] {'\\', '/'});
            var pathFull = Path.Combine(this.FullName, trim);
            dirData.cFileName = pathFull;
            return new VirtualDirectoryInfo(diskHandle, fs, cached ? this : null, dirData);
        }

        private IEnumerable<DirectoryInfo> GetDirectoriesFromCache()
        {
            if (cacheEnabled == 1)
            {
                if (!cacheInitializedEvent.WaitOne())
                    return new List<DirectoryInfo>();
                return directories;
            }
            return Handle.GetDirectories().Select(dir => ToDirectoryInfo(dir));
        }

        private IEnumerable<DirectoryInfo> IterateOverDirectories()
        {
            if (!Exists)
            {
                yield break;
            }

            using (var resultDirsEnumerable = GetDirectoriesFromCache().GetEnumerator())
            {
                while (resultDirsEnumerable.MoveNext())
                {
                    yield return resultDirsEnumerable.Current;
                }
            }
        }

        /// <summary>
        /// Order is post-order: a directory's matching descendants are yielded before the directory
        /// itself. Descent happens even when the directory's own name does not match.
        /// </summary>
        private IEnumerable<DirectoryInfo> GetDirectoriesInternal(string pattern, SearchOption searchOption)
        {
            var matcher = Utils.FileMatcher.Create(pattern);

            using (var resultDirsEnumerable = IterateOverDirectories().GetEnumerator())
            {
                while (resultDirsEnumerable.MoveNext())
                {
                    var directory = resultDirsEnumerable.Current;
                    var name = Path.GetFileName(directory.Name);
                    // Deleted directories and reparse points are listed but not descended into.
                    if (searchOption == SearchOption.AllDirectories && !directory.IsDeleted && !directory.IsReparsePoint())
                    {
                        using (var resultsubDirEnumerable = directory.GetDirectories(pattern, searchOption).GetEnumerator())
                        {
                            while (resultsubDirEnumerable.MoveNext())
                            {
                                yield return resultsubDirEnumerable.Current;
                            }
                        }
                    }
                    if (matcher == null || matcher.IsMatch(name))
                    {
                        yield return directory;
                    }
                    else
                    {
                        // Non-matching directories are disposed here because the caller never
                        // receives them.
                        directory.Dispose();
                    }
                }
            }
        }

        public override DirectoryInfo Parent
        {
            get
            {
                // Returns null for an empty name or a name starting with "vol_", the virtual
                // volume entries the path constructor names.
                var name = Path.GetFileName(FullName);
                if (!string.IsNullOrEmpty(name) && name.StartsWith("vol_") == false)
                {
                    var parentPath = Path.GetDirectoryName(FullName);
                    // With a known parent node, find data carrying that address lets the parent
                    // open by address on the same disk handle. Its own parent address stays 0.
                    if (parAddr > 0)
                    {
                        var fakeData = new NATIVE_IO_FIND_DATA()
                            {
                                cFileName = parentPath,
                                nodeAddr = parAddr
                            };

                        return new VirtualDirectoryInfo(diskHandle, fs, null, fakeData);
                    }
                    // Without an address, the parent resolves its image again from the path.
                    return new VirtualDirectoryInfo(parentPath);
                }
                return null;
            }
        }

        public override void Delete()
        {
            // Deletion is never performed; directories in an image are read-only here.
            throw new NotSupportedException("Directory can not be deleted in image");
        }

        public override bool ReadAccessGranted => true;

        /// <summary>
        /// Each timestamp reads Handle twice; a missing handle gives Utils.EmptyAttrTime instead of
        /// throwing.
        /// </summary>
        public override DateTime CreationTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.FileCreatedDate;

        public override DateTime LastAccessTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.LastFileContentAccessed;

        public override DateTime LastWriteTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.LastFileContentModification;

        public override DateTime LastFileMetadataStatusChangeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.LastFileMetadataStatusChange;

        /// <summary>
        /// The Mft-prefixed values come from separate handle properties from the ones above, with
        /// the same fallback when no handle is available.
        /// </summary>
        public override DateTime MftCreationTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.MftFileCreateDate;

        public override DateTime MftLastWriteTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.MftFileContentModification;

        public override DateTime MftLastAccessTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.MftFileContentAccessed;

        public override DateTime MftLastFileMetadataStatusChangeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.MftFileMetadataStatusChange;

        public override DateTime DeletionTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.FileDeletedDate;

        public override DateTime BackupTimeUtc => Handle == null ? Utils.EmptyAttrTime : Handle.FileBackupDate;
    }
}
