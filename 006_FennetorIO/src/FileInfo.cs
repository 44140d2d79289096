using System;
using System.Collections.Concurrent;
using System.IO;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO
{
    /// <summary>
    /// Native object for file information and access
    /// </summary>
    public sealed class FileInfo : FileSystemInfo, IDisposable
    {
        /// <summary>
        /// Maps a source file's FullName to the path of its temporary copy. It is shared by the
        /// whole process and entries are never removed here, so a later copy request for the same
        /// name reuses the first copy even if the source has changed since.
        /// </summary>
        internal static ConcurrentDictionary<string, string> CachedCopiedFiles = new ConcurrentDictionary<string, string>();

        #region Contructors

        public static FileInfo Create(string fullpath)
        {
            return new FileInfo(fullpath);
        }

        internal static FileInfo Create(VirtualFileInfo vfInfo)
        {
            // The virtual info is installed as the cache and the flag is set to 1, so
            // InsureInfoCached never resolves this path again.
            return new FileInfo(vfInfo.FullName) { cachedInfo = vfInfo, isInitialized = 1 };
        }

        #endregion

        #region Data

        private FileInfo(string fullpath)
        {
            FullPath = fullpath;
            // Name comes from the given path text, so reading it never triggers resolution and it
            // stays set even when the file cannot be found.
            name = Path.GetFileName(fullpath);
        }

        private int isInitialized;
        private readonly object initLock = new object();
        private IFileInfo cachedInfo;
        private readonly string name;

        #endregion

        #region Methods

        private void InsureInfoCached()
        {
            // Only the first caller resolves the path, under a lock that makes concurrent callers
            // wait until it finishes; every later caller returns at once. The flag is set even when
            // resolution throws, so a resolution that throws is not retried.
            if (System.Threading.Thread.VolatileRead(ref isInitialized) == 1)
            {
                return;
            }
            lock (initLock)
            {
                if (isInitialized == 1)
                {
                    return;
                }
                try
                {
                    ResolveInfo();
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref isInitialized, 1);
                }
            }
        }

        private void ResolveInfo()
        {
            // Virtual paths are served only by VirtualFileInfo and never fall back to raw access.
            if (Utils.IsPathVirtual(FullPath))
            {
                cachedInfo = new VirtualFileInfo(FullPath);
                return;
            }
            // try to open as usual file info, but with allowed file sharing
            try
            {
                bool isInRedirectedFileSystem = false;
                using (new FileSystemRedirector(FullPath))
                {
                    cachedInfo = new CommonFileInfo(FullPath);
                    isInRedirectedFileSystem = cachedInfo.Exists;
                }
                // in cases when soft has been opened in fake environment
                // we need to check real file system too
                if (!isInRedirectedFileSystem)
                {
                    // Raw access is tried only when the redirected lookup reports no file, and its
                    // result replaces the common info even when it is null.
                    cachedInfo = TryToOpenInRaw(FullPath);
                }
            }
            catch (System.IO.IOException)
            {
                // try to open from RAW
                cachedInfo = TryToOpenInRaw(FullPath);
            }
        }

        private IFileInfo TryToOpenInRaw(string filepath)
        {
            // Null means no native path could be built; every accessor treats a null cache as a
            // missing file.
            var fileInfo = DiskHelper.ConstructNativeFilepath(filepath);
            if (fileInfo == null)
            {
                Configuration.Logger.Trace("Cannot open file '{0}'.", filepath);
            }
            return fileInfo;
        }

        /// <summary>
        /// File is exists
        /// </summary>
        public override bool Exists
        {
            get
            {
                try
                {
                    // Any exception from resolution or from the cached info is logged and reported
                    // as false.
                    InsureInfoCached();
                    return cachedInfo != null && cachedInfo.Exists;
                }
                catch (Exception)
                {
                    Configuration.Logger.Trace("Cannot open file '{0}'", FullPath);
                }
                return false;
            }
        }

        /// <summary>
        /// Creates a reader for file stream.
        /// </summary>
        /// <returns>Reader</returns>
        public StreamReader CreateReader()
        {
            var stream = OpenRead();
            if (stream == null) return null;
            // The reader takes over the stream and disposes it with itself.
            return new StreamReader(stream);
        }

        /// <summary>
        /// Creates a byte stream for file stream.
        /// </summary>
        /// <returns>Byte stream</returns>
        public Stream CreateByteStream()
        {
            return OpenRead();
        }

        /// <summary>
        /// File length in bytes
        /// </summary>
        public long Length
        {
            get
            {
                InsureInfoCached();
                // An unresolved file reports 0, the same as an empty file, so check Exists to tell
                // them apart.
                return cachedInfo == null ? 0 : cachedInfo.Length;
            }
        }

        /// <summary>
        /// File name
        /// </summary>
        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// File full name
        /// </summary>
        public override string FullName
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? string.Empty : cachedInfo.FullName;
            }
        }

        /// <summary>
        /// Full identification of file
        /// </summary>
        public string PhysicalFileLocation
        {
            get
            {
                InsureInfoCached();
                return cachedInfo != null ? cachedInfo.PhysicalFileLocation : string.Empty;
            }
        }

        /// <summary>
        /// Parent directory
        /// </summary>
        public DirectoryInfo Directory
        {
            get
            {
                return cachedInfo == null
                           ? DirectoryInfo.Create(Path.GetDirectoryName(FullName), false)
                           : cachedInfo.Directory;
            }
        }

        /// <summary>
        /// If file has been deleted
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                InsureInfoCached();
                return cachedInfo != null && cachedInfo.IsDeleted;
            }
        }

        /// <summary>
        /// Creation time in UTC
        /// </summary>
        public DateTime CreationTimeUtc
        {
            get
            {
                InsureInfoCached();
                // Unresolved files report Utils.EmptyAttrTime for this and every timestamp below
                // instead of throwing.
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.CreationTimeUtc;
            }
        }

        /// <summary>
        /// Data modifying time in UTC
        /// </summary>
        public DateTime LastWriteTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.LastWriteTimeUtc;
            }
        }

        /// <summary>
        /// Last data accessed time in UTC
        /// </summary>
        public DateTime LastAccessTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.LastAccessTimeUtc;
            }
        }

        /// <summary>
        /// Last file metadata status change time in UTC
        /// </summary>
        public DateTime LastFileMetadataStatusChangeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.LastFileMetadataStatusChangeUtc;
            }
        }

        /// <summary>
        /// File Creation time in UTC kept in MFT for NTFS partitions
        /// </summary>
        public DateTime MftCreationTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.MftCreationTimeUtc;
            }
        }

        /// <summary>
        /// Last data modifying time in UTC kept in MFT for NTFS partitions
        /// </summary>
        public DateTime MftLastWriteTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.MftLastWriteTimeUtc;
            }
        }

        /// <summary>
        /// Last data accessed time in UTC kept in MFT for NTFS partitions
        /// </summary>
        public DateTime MftLastAccessTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.MftLastAccessTimeUtc;
            }
        }

        /// <summary>
        /// Last file metadata status change time in UTC kept in MFT for NTFS partitions
        /// </summary>
        public DateTime MftLastFileMetadataStatusChangeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.MftLastFileMetadataStatusChangeUtc;
            }
        }

        /// <summary>
        /// Last deleted time in UTC
        /// </summary>
        public DateTime DeletionTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.DeletionTimeUtc;
            }
        }

        /// <summary>
        /// Last backup time in UTC
        /// </summary>
        public DateTime BackupTimeUtc
        {
            get
            {
                InsureInfoCached();
                return cachedInfo == null ? Utils.EmptyAttrTime : cachedInfo.BackupTimeUtc;
            }
        }

        /// <summary>
        /// Open read only stream for accessing file data
        /// </summary>
        /// <returns>readable stream or null</returns>
        public FileStream OpenRead()
        {
            InsureInfoCached();
            // Null means no info could be resolved. The caller owns the returned stream and must
            // dispose it.
            return cachedInfo == null ? null : cachedInfo.OpenRead();
        }

        /// <summary>
        /// Flag that reading access is granted
        /// </summary>
        public bool ReadAccessGranted
        {
            get
            {
                InsureInfoCached();
                return cachedInfo != null && cachedInfo.ReadAccessGranted;
            }
        }

        /// <summary>
        /// Return md5 hash
        /// </summary>
        public byte[] GetMd5()
        {
            InsureInfoCached();
            return cachedInfo == null ? null : cachedInfo.GetMd5();
        }

        /// <summary>
        /// Return sha1 hash
        /// </summary>
        public byte[] GetSha1()
        {
            InsureInfoCached();
            return cachedInfo == null ? null : cachedInfo.GetSha1();
        }

        /// <summary>
        /// Copy file into Temporary folder and return copyied filepath
        /// </summary>
        /// <param name="fileInfo">File object info to copy</param>
        /// <returns>Full path to temporary copyied file</returns>
        internal static string CopyContentIntoTheTemporaryFile(IFileInfo fileInfo)
        {
            string filepath = fileInfo.FullName;
            string tempFilepath;
            if (CachedCopiedFiles.TryGetValue(filepath, out tempFilepath))
            {
                return tempFilepath;
            }
            // This name comes from this library's Path, which only builds a unique name and
            // creates no file, so the copy below can run with overwrite disabled.
            tempFilepath = Path.GetTempFileName();
            using (var fs = fileInfo.OpenRead())
            {
                if (fs == null)
                {
                    // Nothing is cached or created before this point, so a failed open leaves no
                    // entry and no file behind.
                    throw new FileNotFoundException(filepath);
                }
                File.Copy(fs, tempFilepath, false);
                CachedCopiedFiles.TryAdd(filepath, tempFilepath);
                return tempFilepath;
            }
        }

        #region IDisposable

        /// <summary>
        /// Dispose allocated resources
        /// </summary>
        public void Dispose()
        {
            // A locked info is kept alive; only DisposeImmediate releases it.
            if (cachedInfo != null && cachedInfo.Locked) return;
            DisposeImmediate();
        }

        public void DisposeImmediate()
        {
            // Swapping the field to null first lets only one of several concurrent callers dispose
            // the info. The flag stays 1, so later reads see no info and return their empty
            // defaults.
            var oldCachedInfo = System.Threading.Interlocked.Exchange(ref cachedInfo, null);
            if (oldCachedInfo == null)
            {
                return;
            }
            oldCachedInfo.DisposeImmediate();
        }

        #endregion

        /// <summary>
        /// Delete file from storage
        /// </summary>
        public override void Delete()
        {
            InsureInfoCached();
            // Deleting a file that could not be resolved does nothing.
            if (cachedInfo == null)
            {
                return;
            }
            cachedInfo.Delete();
        }

        private ulong nativeAddress;

        /// <summary>
        /// Return native address (if avaliable)
        /// </summary>
        public UInt64 NativeAddress
        {
            get
            {
                // Zero means no address was assigned, so assigning 0 falls back to the resolved
                // info's address.
                if (nativeAddress > 0)
                {
                    return nativeAddress;
                }
                InsureInfoCached();
                return cachedInfo == null ? 0 : cachedInfo.NativeAddress;
            }
            set
            {
                nativeAddress = value;
            }
        }

        #endregion
    }
}
