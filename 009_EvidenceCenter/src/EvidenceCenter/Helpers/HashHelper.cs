/*
 * Produces lowercase hex hash strings for a single file (MD5 or SHA1), for a list of files, or for
 * a whole directory tree. Tree hashing is recursive: each directory's MD5 is taken over its files'
 * combined digest followed by its subdirectories' combined digest. Every combination step
 * concatenates raw 16-byte MD5 digests before hashing again. Files and directories are taken in
 * the order they are listed, so that order affects the result, and an empty list or a tree without
 * files yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using System.Security.Cryptography;
using System.Text;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Provides methods for computing files hashes.
    /// </summary>
    internal sealed class HashHelper
    {
        /// <summary>
        /// Computes MD5 hash for file.
        /// </summary>
        /// <param name="fInfo">File info.</param>
        /// <returns>MD5 hash in string format.</returns>
        public static string ComputeMd5Hash(FileInfo fInfo)
        {
            return ComputeHash(fInfo, MD5.Create());
        }

        /// <summary>
        /// Computes SHA1 hash for file.
        /// </summary>
        /// <param name="fInfo">File info.</param>
        /// <returns>SHA1 hash in string format.</returns>
        public static string ComputeSha1Hash(FileInfo fInfo)
        {
            return ComputeHash(fInfo, SHA1.Create());
        }

        // Computes file hash using specified hash algorithm.
        private static string ComputeHash(FileInfo fInfo, HashAlgorithm alg)
        {
            // A null or nonexistent file gives null rather than an exception, whereas the
            // directory and list methods return an empty string when there is nothing to hash.
            if (fInfo == null || !fInfo.Exists)
                return null;

            string hashString;

            // Compute this file's hash value.
            using (FileStream fStream = fInfo.OpenRead())
            {
                byte[] hashValue = alg.ComputeHash(fStream);
                // For MD5 the 16-byte digest becomes 32 hex characters; for SHA1, 20 bytes become
                // 40.
                hashString = GetHashString(hashValue);
            }

            return hashString;
        }

        /// <summary>
        /// Computes directory hash (computes all files/subdirectories in the specified directory).
        /// </summary>
        /// <param name="path">Directory path.</param>
        /// <returns>Hash string.</returns>
        public static string ComputeDirectoryHash(string path)
        {
            // A tree with no files at any depth makes GetDirectoryMd5 return null, which
            // GetHashString turns into an empty string.
            return GetHashString(GetDirectoryMd5(path));
        }

        /// <summary>
        /// Computes this files hash string.
        /// </summary>
        /// <param name="files">Files to compute hash of.</param>
        /// <returns>Hash string.</returns>
        public static string ComputeFilesHash(IEnumerable<string> files)
        {
            var filesHash = GetFilesHash(files);
            if (filesHash != null)
                return GetHashString(MD5.Create().ComputeHash(filesHash));
            return string.Empty;
        }

        private static byte[] GetDirectoryMd5(string path)
        {
            byte[] filesHash = GetFilesHash(path);
            byte[] directoriesHash = GetDirectoriesHash(path);
            // The files part goes first, then the subdirectories part; either may be null, and
            // when both are null the directory contributes nothing.
            var directoryHash = GetArray(filesHash, directoriesHash);
            if (directoryHash == null)
                return null;
            return MD5.Create().ComputeHash(directoryHash);
        }

        private static byte[] GetDirectoriesHash(string path)
        {
            byte[] result = null;
            byte[] dirsHash = null;

            string[] directories = Directory.GetDirectories(path);
            foreach (string d in directories)
                dirsHash = GetDirectoryHash(dirsHash, d);

            if (dirsHash != null)
                result = MD5.Create().ComputeHash(dirsHash);

            return result;
        }

        private static byte[] GetDirectoryHash(byte[] hash, string directory)
        {
            if (hash == null)
            {
                // Subdirectories whose trees hold no files return null and add nothing; the others
                // contribute the MD5 of their directory MD5, appended after the earlier ones.
                var md5 = GetDirectoryMd5(directory);
                if (md5 != null)
                    hash = MD5.Create().ComputeHash(md5);
            }
            else
            {
                byte[] dirHashCode = null;
                var md5 = GetDirectoryMd5(directory);
                if (md5 != null)
                    dirHashCode = MD5.Create().ComputeHash(md5);
                hash = GetArray(hash, dirHashCode);
            }

            return hash;
        }

        private static byte[] GetFilesHash(string path)
        {
            var files = Directory.GetFiles(path);
            return GetFilesHash(files);
        }

        // Gets hash for files.
        private static byte[] GetFilesHash(IEnumerable<string> files)
        {
            byte[] result = null;
            byte[] filesHash = null;
            MD5 md5 = MD5.Create();
            foreach (string f in files)
            {
                // Listed paths that are not existing files are skipped silently.
                if (File.Exists(f))
                {
                    filesHash = GetFileHash(filesHash, f);
                }
            }
            if (filesHash != null)
                result = md5.ComputeHash(filesHash);
            return result;
        }

        // Gets file hash.
        private static byte[] GetFileHash(byte[] hash, string file)
        {
            MD5 md5 = MD5.Create();
            if (hash == null)
            {
                // FileShare.ReadWrite lets the file be read while other processes still have it
                // open for writing.
                using (FileStream fStream = FileStream.Create(file, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                    hash = md5.ComputeHash(fStream);
            }
            else
            {
                using (FileStream fStream = FileStream.Create(file, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                {
                    byte[] fileHash = md5.ComputeHash(fStream);
                    // Each file's 16-byte digest is appended, so n files build a buffer of 16·n
                    // bytes before the final hash in GetFilesHash.
                    hash = GetArray(hash, fileHash);
                }
            }
            return hash;
        }

        // Returns combined hash of files and directories hashes.
        private static byte[] GetArray(byte[] fileHash, byte[] directoryHash)
        {
            byte[] result = null;
            if (fileHash != null && directoryHash != null)
            {
                // Copies both arrays into a new buffer, first operand first; when only one is
                // non-null, that same array is returned without copying.
                result = new byte[fileHash.Length + directoryHash.Length];
                fileHash.CopyTo(result, 0);
                directoryHash.CopyTo(result, fileHash.Length);
            }
            else if (fileHash != null)
                result = fileHash;
            else if (directoryHash != null)
                result = directoryHash;
            return result;
        }

        // Gets string representation of MD% hash.
        internal static string GetHashString(byte[] data)
        {
            if (data == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" writes two lowercase hex digits per byte, zero-padded, so byte 10 becomes
                // "0a".
                sb.Append(data[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
