using System;
using System.Security.Cryptography;

namespace Fennetor.IO
{
    /// <summary>
    /// File of the operating system. Times kept only by NTFS MFT records, deletion and backup
    /// times are not known here and read as Utils.EmptyAttrTime.
    /// </summary>
    internal sealed class CommonFileInfo : IFileInfo
    {
        private System.IO.FileInfo file;

        public CommonFileInfo(string fullpath)
        {
            // The system PathTooLongException is wrapped in this library's type so callers catch a
            // single exception type.
            try
            {
                file = new System.IO.FileInfo(fullpath);
            }
            catch (System.IO.PathTooLongException e)
            {
                throw new PathTooLongException(e);
            }
        }

        public long Length => file.Length;

        public DirectoryInfo Directory => DirectoryInfo.Create(file.DirectoryName, false);

        /// <summary>
        /// A file reached through the operating system is never a deleted entry.
        /// </summary>
        public bool IsDeleted => false;

        public bool Exists => file.Exists;

        public DateTime DeletionTimeUtc => Driver.Interface.Utils.EmptyAttrTime;

        public DateTime BackupTimeUtc => Driver.Interface.Utils.EmptyAttrTime;

        public DateTime CreationTimeUtc => file.CreationTimeUtc;

        public DateTime LastWriteTimeUtc => file.LastWriteTimeUtc;

        public DateTime LastAccessTimeUtc => file.LastAccessTimeUtc;

        public DateTime LastFileMetadataStatusChangeUtc => Driver.Interface.Utils.EmptyAttrTime;

        public DateTime MftCreationTimeUtc => Driver.Interface.Utils.EmptyAttrTime;

        public DateTime MftLastWriteTimeUtc => Driver.Interface.Utils.EmptyAttrTime;

        public DateTime MftLastAccessTimeUtc => Driver.Interface.Utils.EmptyAttrTime;

        public DateTime MftLastFileMetadataStatusChangeUtc => Driver.Interface.Utils.EmptyAttrTime;

        /// <summary>
        /// No raw disk address is known for an ordinary file, so it reads as 0.
        /// </summary>
        public ulong NativeAddress => 0;

        /// <summary>
        /// True when the file can be opened for shared reading.
        /// </summary>
        public bool ReadAccessGranted
        {
            get
            {
                // The file is opened and closed at once; any exception, including a sharing
                // violation, reads as false, and the answer can change right afterwards.
                try
                {
                    using (OpenRead())
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// An ordinary file is read where it is, so this is its full name.
        /// </summary>
        public string PhysicalFileLocation => FullName;

        public string FullName => file.FullName;

        public FileStream OpenRead()
        {
            // FileShare.ReadWrite lets this open files that other processes hold open for writing.
            return new CommonFileStream(FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public byte[] GetMd5()
        {
            // Each hash opens its own stream and reads the whole file, so MD5 and SHA-1 together
            // read it twice.
            using (var md5 = MD5.Create())
            {
                return ComputeHash(md5);
            }
        }

        public byte[] GetSha1()
        {
            using (var sha1 = SHA1.Create())
            {
                return ComputeHash(sha1);
            }
        }

        private byte[] ComputeHash(HashAlgorithm algorithm)
        {
            using (var stream = OpenRead())
            {
                return algorithm.ComputeHash(stream);
            }
        }

        public void Delete()
        {
            File.Delete(FullName);
        }

        /// <summary>
        /// Locked is always false.
        /// </summary>
        public bool Locked => false;

        public void Dispose()
        {
            DisposeImmediate();
        }

        /// <summary>
        /// Nothing is held open between calls, since each stream is opened and disposed by its
        /// user.
        /// </summary>
        public void DisposeImmediate()
        {
        }
    }
}
