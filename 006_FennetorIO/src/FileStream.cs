/*
 * Abstract stream over file content that also serves as an IDataSource. The path-based Create
 * refuses internal files, sends virtual paths to VirtualFileStream and other paths to
 * CommonFileStream. When that open fails with an access or I/O error and the caller did not ask
 * for write-only access, it retries through a raw-drive lookup, so callers must expect null. The
 * IDataSource members map onto the ordinary Stream members.
 */
using System;
using Microsoft.Win32.SafeHandles;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO 
{
    /// <summary>
    /// Data stream for accessing file content
    /// </summary>
    public abstract class FileStream : Stream, IDataSource
    {
        /// <summary>
        /// Get absolute full name
        /// </summary>
        public string FullName { get; protected set; }

        #region Construction

        internal FileStream()
        {
        }

        internal FileStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            FullName = path;
        }

        internal FileStream(SafeFileHandle handle, FileAccess access)
        {
            FullName = string.Empty;
        }

        /// <summary>
        /// Resolves the path through DiskHelper and opens its data for reading; reason only feeds
        /// the log lines. Null means one of three things: the path resolved to nothing, the
        /// resolved entry does not exist, or it yielded no stream. An empty or null path throws
        /// ArgumentNullException before anything is logged.
        /// </summary>
        private static FileStream OpenStreamOnRawDrive(string path, string reason)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentNullException("path");
            Configuration.Logger.LogMessage("Opening path {0} in RAW", path);
            using (var fileInfo = DiskHelper.ConstructNativeFilepath(path))
            {
                if (fileInfo == null || !fileInfo.Exists)
                {
                    Configuration.Logger.LogMessage("Can not open '{0}'. The reason is {1}", path, reason);
                    return null;
                }
                var fs = fileInfo.OpenRead();
                if (fs == null)
                {
                    Configuration.Logger.LogMessage("Can not open '{0}'. The reason is {1}", path, reason);
                    return null;
                }
                Configuration.Logger.LogMessage("Path {0} opened in RAW", path);
                return fs;
            }
        }

        /// <summary>
        /// Create stream object according given parameters
        /// </summary>
        /// <param name="path">Full path to file</param>
        /// <param name="mode"><see cref="FileMode"/></param>
        /// <param name="access"><see cref="FileAccess"/></param>
        /// <param name="share"><see cref="FileShare"/></param>
        /// <returns><see cref="FileStream"/></returns>
        public static FileStream Create(string path, FileMode mode = FileMode.Open, FileAccess access = FileAccess.Read,
            FileShare share = FileShare.ReadWrite)
        {
            // Internal files are refused with null rather than with an exception, so every caller
            // has to check the result.
            if (Utils.IsInternalFiles(path))
            {
                Configuration.Logger.LogMessage("Attempt to open file");
                return null;
            }
            if (Utils.IsPathVirtual(path))
            {
                return new VirtualFileStream(path, mode, access, share);
            }
            try
            {
                return new CommonFileStream(path, mode, access, share);
            }
            catch (UnauthorizedAccessException e)
            {
                // Any access other than Write, ReadWrite included, falls back to the raw lookup,
                // which only yields a read stream. A write-only request rethrows the exception
                // caught here instead.
                if (access != FileAccess.Write)
                {
                    return OpenStreamOnRawDrive(path, string.Format("Access to the file '{0}' is denied", path));
                }
                throw e;
            }
            catch (IOException e)
            {
                // CommonFileStream raises the operating system's I/O errors other than missing
                // files and folders, sharing violations included, as this library's IOException.
                if (access != FileAccess.Write)
                {
                    return OpenStreamOnRawDrive(path, string.Format("Error opening the file '{0}'", path));
                }
                throw e;
            }
        }

        /// <summary>
        /// Create stream object by given file handle
        /// </summary>
        /// <param name="handle">file handle</param>
        /// <param name="access">file access mode</param>
        /// <returns>File stream object</returns>
        public static FileStream Create(SafeFileHandle handle, FileAccess access)
        {
            // An invalid handle yields null rather than a stream.
            if (handle.IsInvalid)
            {
                return null;
            }
            return new CommonFileStream(handle, access);
        }

        #endregion

        #region IDataSource

        /// <summary>
        /// Always fills buffer from index 0; for example Read(buf, 16) puts up to 16 bytes into
        /// buf[0] through buf[15].
        /// </summary>
        public int Read(byte[] buffer, int count)
        {
            return Read(buffer, 0, count);
        }

        /// <summary>
        /// Treats offset as an absolute position and returns Position as read back after setting
        /// it.
        /// </summary>
        public long Seek(long offset)
        {
            Position = offset;
            return Position;
        }

        /// <summary>
        /// Opens nothing; it only reports whether the stream can be read.
        /// </summary>
        public bool Open()
        {
            return CanRead;
        }

        public long Size()
        {
            return Length;
        }

        #endregion
    }
}
