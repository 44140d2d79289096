using System;
using System.Linq;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO
{
    /// <summary>
    /// Folder operations on ordinary and virtual (image:\...) paths. Virtual paths are read-only.
    /// </summary>
    public static class Directory
    {
        /// <summary>
        /// Creates the folder (and its parents) if it is missing and returns the same path.
        /// </summary>
        public static string EnsureExistence(this string path)
        {
            if (Utils.IsPathVirtual(path))
            {
                throw new NotSupportedException($"Directory.EnsureExistence: Can not create directory {path} in the image");
            }
            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            catch (System.IO.PathTooLongException x)
            {
                throw new PathTooLongException(x);
            }
            catch (System.IO.DirectoryNotFoundException x)
            {
                throw new DirectoryNotFoundException(x);
            }
            catch (System.IO.IOException x)
            {
                throw new IOException(x);
            }
            return path;
        }

        public static bool Exists(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            using (var folder = DirectoryInfo.Create(path, false))
            {
                return folder.Exists;
            }
        }

        /// <summary>
        /// Parent folder of the path, or null for a root.
        /// </summary>
        public static DirectoryInfo GetParent(string path)
        {
            var parentPath = Path.GetDirectoryName(Utils.TrimEndSlashes(path));
            return string.IsNullOrEmpty(parentPath) ? null : DirectoryInfo.Create(parentPath, false);
        }

        /// <summary>
        /// Full names of the files directly in the folder.
        /// </summary>
        public static string[] GetFiles(string path)
        {
            using (var folder = DirectoryInfo.Create(path, false))
            {
                return folder.GetFileNames().ToArray();
            }
        }

        /// <summary>
        /// Full names of the folders directly in the folder.
        /// </summary>
        public static string[] GetDirectories(string path)
        {
            using (var folder = DirectoryInfo.Create(path, false))
            {
                return folder.GetDirectoryNames().ToArray();
            }
        }

        /// <summary>
        /// Copies a folder with all its files and subfolders; the destination is created as needed.
        /// </summary>
        public static void Copy(string sourceDirName, string destDirName, bool overwrite)
        {
            using (var source = DirectoryInfo.Create(sourceDirName, false))
            {
                if (!source.Exists)
                {
                    throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
                }
                EnsureExistence(destDirName);
                foreach (var fileName in source.GetFileNames())
                {
                    File.Copy(fileName, Path.Combine(destDirName, Path.GetFileName(fileName)), overwrite);
                }
                foreach (var folderName in source.GetDirectoryNames())
                {
                    Copy(folderName, Path.Combine(destDirName, Path.GetFileName(folderName)), overwrite);
                }
            }
        }
    }
}
