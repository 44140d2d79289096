using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO
{
    /// <summary>
    /// Folder of the operating system (CommonDirectoryInfo) or inside a registered disk image
    /// (VirtualDirectoryInfo).
    /// </summary>
    public abstract class DirectoryInfo : IDisposable
    {
        protected DirectoryInfo(string fullpath)
        {
            FullPath = fullpath;
        }

        #region Construction

        /// <summary>
        /// Opens the folder and checks that it can be read.
        /// </summary>
        public static DirectoryInfo Create(string fullpath)
        {
            return Create(fullpath, true);
        }

        /// <summary>
        /// Virtual paths give a VirtualDirectoryInfo. An ordinary folder that fails the read check
        /// is opened through the disk image that holds it when raw access is possible.
        /// </summary>
        public static DirectoryInfo Create(string fullpath, bool deepReadAccessCheck)
        {
            if (Utils.IsPathVirtual(fullpath))
            {
                return new VirtualDirectoryInfo(fullpath) { DeepReadAccessCheckRequired = deepReadAccessCheck };
            }
            DirectoryInfo folder = new CommonDirectoryInfo(fullpath) { DeepReadAccessCheckRequired = deepReadAccessCheck };
            if (!deepReadAccessCheck || !folder.Exists || folder.DeepReadAccessCheck())
            {
                return folder;
            }
            var rawPath = DiskHelper.GetRawAccessPath(fullpath);
            if (rawPath == null)
            {
                return folder;
            }
            Configuration.Logger.Trace("Folder '{0}' is not readable, opening it in RAW", fullpath);
            folder.Dispose();
            return new VirtualDirectoryInfo(rawPath) { DeepReadAccessCheckRequired = deepReadAccessCheck };
        }

        public static DirectoryInfo Create(System.IO.DirectoryInfo folder)
        {
            return new CommonDirectoryInfo(folder);
        }

        #endregion

        /// <summary>
        /// Full path the object was created with
        /// </summary>
        protected string FullPath { get; private set; }

        /// <summary>
        /// Whether folders listed from this one are read-checked when they are created.
        /// </summary>
        protected internal bool DeepReadAccessCheckRequired { get; internal set; }

        public virtual string FullName => FullPath;

        public abstract ulong NativeAddress { get; }

        public abstract ulong NativeParentAddress { get; }

        public abstract bool IsDeleted { get; }

        public abstract bool IsReparsePoint();

        public abstract bool Exists { get; }

        public abstract string Name { get; }

        public abstract DirectoryInfo Parent { get; }

        public abstract bool ReadAccessGranted { get; }

        #region Listing

        public abstract IEnumerable<string> GetDirectoryNames(string pattern, SearchOption searchOption);

        public abstract IEnumerable<DirectoryInfo> GetDirectories(string pattern, SearchOption searchOption);

        public abstract IEnumerable<string> GetFileNames(string pattern, SearchOption searchOption);

        public abstract IEnumerable<FileInfo> GetFiles(string pattern, SearchOption searchOption);

        public IEnumerable<string> GetDirectoryNames()
        {
            return GetDirectoryNames(Utils.AllDirsPattern, SearchOption.TopDirectoryOnly);
        }

        public IEnumerable<DirectoryInfo> GetDirectories()
        {
            return GetDirectories(Utils.AllDirsPattern, SearchOption.TopDirectoryOnly);
        }

        public IEnumerable<string> GetFileNames()
        {
            return GetFileNames(Utils.AllDirsPattern, SearchOption.TopDirectoryOnly);
        }

        public IEnumerable<FileInfo> GetFiles()
        {
            return GetFiles(Utils.AllDirsPattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Number of files in the folder and all its subfolders.
        /// </summary>
        public long TotalNumberOfFiles()
        {
            return GetFileNames(Utils.AllDirsPattern, SearchOption.AllDirectories).LongCount();
        }

        /// <summary>
        /// Reads the folder's entries once and keeps them until DropCachedEntries.
        /// </summary>
        public virtual void CacheEntries()
        {
        }

        public virtual void DropCachedEntries()
        {
        }

        /// <summary>
        /// Checks that the folder's content can be read; folders without own checks pass.
        /// </summary>
        internal virtual bool DeepReadAccessCheck(bool checkOnlyFirstFile = true)
        {
            return true;
        }

        #endregion

        public abstract void Delete();

        public abstract void Dispose();

        #region Timestamps

        public abstract DateTime CreationTimeUtc { get; }

        public abstract DateTime LastAccessTimeUtc { get; }

        public abstract DateTime LastWriteTimeUtc { get; }

        public abstract DateTime LastFileMetadataStatusChangeUtc { get; }

        public abstract DateTime MftCreationTimeUtc { get; }

        public abstract DateTime MftLastWriteTimeUtc { get; }

        public abstract DateTime MftLastAccessTimeUtc { get; }

        public abstract DateTime MftLastFileMetadataStatusChangeUtc { get; }

        public abstract DateTime DeletionTimeUtc { get; }

        public abstract DateTime BackupTimeUtc { get; }

        #endregion
    }
}
