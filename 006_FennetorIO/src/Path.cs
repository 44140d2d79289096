/*
 * Path helpers that mirror System.IO.Path but also handle virtual paths, which Combine joins by
 * hand and GetFullPath returns untouched. GetFileName, GetExtension and ChangeExtension scan the
 * string from the right and stop at a directory or volume separator. Other helpers strip or swap
 * path roots, clean invalid characters, and build temporary file names under the application data
 * root. The rest recognise disks, image files and backups by extension, suffix or file signature.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO
{
    /// <summary>
    /// Provide some Native operation with path
    /// Contains native specific operations
    /// </summary>
    public static class Path
    {
        /// <summary>
        /// Temporary files go into a folder of this name under Configuration.AppDataRootDir and get
        /// this extension.
        /// </summary>
        private const string tempDirName = "Temp";
        private const string tempFileExtension = ".tmp";

        /// <summary>
        /// Gives an empty string when the variable is unset or empty. A bare drive such as "D:"
        /// gets a trailing separator and becomes "D:\", so the value can be used as a folder.
        /// </summary>
        public static string GetSpoonVariable(string name)
        {
            var value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            if (value.Length == 2 && value.EndsWith(":"))
            {
                value += "\\";
            }
            return value;
        }

        /// <summary>
        /// Prefers the folder named by the portable-path environment variable and falls back to the
        /// executable's folder when it is unset.
        /// </summary>
        public static string ApplicationFolder
        {
            get
            {
                var evidenceCenterPortablePath = GetSpoonVariable("EvidenceCenterPortablePath");
                if (string.IsNullOrEmpty(evidenceCenterPortablePath))
                {
                    // Application.StartupPath -  returns application folder without trailing \
                    return GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                }
                return evidenceCenterPortablePath;
            }
        }

        public static string ApplicationExecutableFolder
        {
            get
            {
                return GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            }
        }

        /// <summary>
        /// Combine given strings in single path
        /// </summary>
        /// <param name="fullPath">part of path</param>
        /// <param name="pathPart">part of path</param>
        /// <returns>Combined path</returns>
        public static string Combine(string fullPath, string pathPart)
        {
            // An empty part returns the base unchanged, and real paths go to
            // System.IO.Path.Combine. For virtual paths the part loses its leading separators and
            // exactly one separator joins the two: "dir\" with "\f" gives "dir\f", and "dir" with
            // "f" gives the same.
            if (string.IsNullOrEmpty(pathPart)) return fullPath;
            if (!Utils.IsPathVirtual(fullPath))
                return System.IO.Path.Combine(fullPath, pathPart);
            char lastChar = fullPath.Last();
            pathPart = pathPart.TrimStart(new[] { DirectorySeparatorChar, AltDirectorySeparatorChar });
            if (lastChar == DirectorySeparatorChar || lastChar == AltDirectorySeparatorChar)
            {
                return fullPath + pathPart;
            }
            return fullPath + DirectorySeparatorChar + pathPart;
        }

        /// <summary>
        /// Return extension for given file
        /// </summary>
        /// <param name="path">Full filepath</param>
        /// <param name="isDotRequired">include dot at extension</param>
        /// <returns>String that contains extension of file</returns>
        public static string GetExtension(string path, bool isDotRequired = true)
        {
            // The first dot found before any directory or volume separator starts the extension.
            // "C:\a\b.txt" gives ".txt", or "txt" when isDotRequired is false. A trailing dot, as
            // in "b.", gives an empty string, and so does "a.d\b" because the separator is reached
            // first. Null in gives null out.
            if (path == null)
            {
                return null;
            }
            int pathLength = path.Length;
            for (int index = pathLength - 1; index >= 0; index--) {
                char ch = path[index];
                if (ch == '.')
                {
                    var extensionIndex = isDotRequired ? index : index + 1;
                    if (index >= pathLength - 1)
                    {
                        return string.Empty;
                    }
                    return path.Substring(extensionIndex, pathLength - extensionIndex);
                }
                if (ch == DirectorySeparatorChar || ch == AltDirectorySeparatorChar || ch == VolumeSeparatorChar)
                {
                    break;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the file name without extension.
        /// </summary>
        public static string GetFileNameWithoutExtension(string fullPath)
        {
            // Takes the name after the last separator and cuts it at its last dot. "a.tar.gz"
            // gives "a.tar", ".cfg" gives an empty string, and a name without a dot comes back
            // whole.
            fullPath = GetFileName(fullPath);
            if (fullPath != null)
            {
                int num;
                if ((num = fullPath.LastIndexOf('.')) != -1)
                {
                    return fullPath.Substring(0, num);
                }
                return fullPath;
            }
            return null;
        }

        /// <summary>
        /// Returns the directory separator character used by the operating system.
        /// </summary>
        public static char DirectorySeparatorChar
        {
            get
            {
                return System.IO.Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Returns the alternate directory separator character used by the operating system.
        /// </summary>
        public static char AltDirectorySeparatorChar
        {
            get
            {
                return System.IO.Path.AltDirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Returns the volume separator character used by the operating system.
        /// </summary>
        public static char VolumeSeparatorChar
        {
            get
            {
                return System.IO.Path.VolumeSeparatorChar;
            }
        }

        #region Native parsing, return cleaned file and dirname

        /// <summary>
        /// Return file name
        /// </summary>
        /// <param name="fullFilePath"></param>
        /// <returns>filename (begin from right)</returns>
        public static string GetFileName(string fullFilePath)
        {
            // Returns everything after the last directory or volume separator, or the whole string
            // when there is none. "C:\a\b.txt" gives "b.txt", "C:b" gives "b", and "C:\a\" gives
            // an empty string.
            if (fullFilePath == null)
            {
                return null;
            }
            int length = fullFilePath.Length;
            int index = length;
            while (--index >= 0)
            {
                char ch = fullFilePath[index];
                if (ch == DirectorySeparatorChar || ch == AltDirectorySeparatorChar || ch == VolumeSeparatorChar)
                {
                    return fullFilePath.Substring(index + 1, length - index - 1);
                }
            }
            return fullFilePath;
        }

        /// <summary>
        /// Empty input, a bare drive such as "C:" or "C:\", and a name with no separator all give
        /// an empty string, never null. A parent that is a drive regains its separator, so "C:\a"
        /// gives "C:\" while "C:\a\b" gives "C:\a".
        /// </summary>
        public static string GetDirectoryName(string fullDirectoryPath)
        {
            if (string.IsNullOrEmpty(fullDirectoryPath))
            {
                return string.Empty;
            }
            var dividers = new[] { System.IO.Path.AltDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar };
            if (fullDirectoryPath.TrimEnd(dividers).EndsWith(":"))
            {
                return string.Empty;
            }
            int index = fullDirectoryPath.LastIndexOfAny(dividers);
            if (index == -1)
            {
                return string.Empty;
            }
            // A file right under a root without drive letter, such as "/a", lies in that root.
            if (index == 0)
            {
                return fullDirectoryPath.Substring(0, 1);
            }
            var directoryPath = fullDirectoryPath.Substring(0, index);
            if (directoryPath.EndsWith(":"))
            {
                return directoryPath + System.IO.Path.DirectorySeparatorChar;
            }
            return directoryPath;
        }

        #endregion

        #region Managed based best solution

        /// <summary>
        /// Return full path of file
        /// </summary>
        /// <param name="fullPath">file</param>
        /// <returns>Full path of file</returns>
        public static string GetFullPath(string fullPath)
        {
            // Virtual paths come back as given. Other paths are resolved by the framework, and its
            // PathTooLongException is rethrown as this library's type with the same message and
            // inner exception; any other exception passes through.
            if (Utils.IsPathVirtual(fullPath))
            {
                return fullPath;
            }
            try
            {
                return System.IO.Path.GetFullPath(fullPath);
            }
            catch (System.IO.PathTooLongException e)
            {
                throw new PathTooLongException(e);
            }
        }

        public static string GetTempPath()
        {
            // Returns whatever Directory.EnsureExistence gives back for the Temp folder under the
            // application data root.
            return Directory.EnsureExistence(Combine(Configuration.AppDataRootDir, tempDirName));
        }

        /// <summary>
        /// Only builds a name inside GetTempPath: the 32 hex digits of a new GUID without hyphens,
        /// followed by ".tmp". Nothing here creates the file.
        /// </summary>
        public static string GetTempFileName()
        {
            return Combine(GetTempPath(), Guid.NewGuid().ToString("N") + tempFileExtension);
        }

        #endregion

        #region Clean up file names and directories

        #region Cleanup

        /// <summary>
        /// Clean up filenames
        /// </summary>
        /// <param name="filename">filename (not path)</param>
        /// <returns>Cleaned filename</returns>
        public static string CleanupFileName(string filename)
        {
            // filename must not be null. Names longer than 255 characters are cut to 255. Control
            // characters 1 to 31 and the framework's invalid file-name characters then become '_',
            // so a tab inside a name turns into an underscore.
            var invalidChars = GetInvalidFileNameChars();
            if (filename.Length > 255)
            {
                filename = filename.Substring(0, 255);
            }
            var cleanFileNameChars =
                filename.Select(c => ((c >= 1 && c <= 31) || invalidChars.Contains(c)) ? '_' : c).ToArray();
            if (cleanFileNameChars.Length > 0)
            {
                return new string(cleanFileNameChars);
            }
            return string.Empty;
        }

        /// <summary>
        /// Return invalid file name chars
        /// </summary>
        public static char[] GetInvalidFileNameChars()
        {
            return System.IO.Path.GetInvalidFileNameChars();
        }

        /// <summary>
        /// Return invalid characters for path
        /// </summary>
        public static char[] GetInvalidPathChars()
        {
            return System.IO.Path.GetInvalidPathChars();
        }


        /// <summary>
        /// Clean up file path
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static string CleanupFilePath(string filepath)
        {
            // Uses the framework's invalid path characters instead of the file-name ones, so
            // separators survive, and never truncates. Null or empty input is returned as given.
            if (string.IsNullOrEmpty(filepath))
            {
                return filepath;
            }
            var invalidChars = GetInvalidPathChars();
            var cleanFileNameChars =
                filepath.Select(c => ((c >= 1 && c <= 31) || invalidChars.Contains(c)) ? '_' : c).ToArray();
            if (cleanFileNameChars.Length > 0)
            {
                return new string(cleanFileNameChars);
            }
            return string.Empty;
        }

        /// <summary>
        /// Clean up the path from invalid characters, such as &lt;root&gt;\\&lt;directory&gt;
        /// </summary>
        /// <param name="filePath">Path that has been root invalid</param>
        /// <param name="defaultFilePath">Relative path, used as a fallback</param>
        /// <returns>The correct path</returns>
        public static string CleanupPathRoot(string filePath, string defaultFilePath)
        {
            // Drops leading characters one at a time until GetPathRoot finds a non-blank root,
            // then returns that suffix. "dir\f" becomes "\f" because a leading separator counts as
            // a root. If every character gets dropped, the original path comes back. An
            // ArgumentException from GetPathRoot returns defaultFilePath.
            var result = filePath;
            while (result.Length > 0)
            {
                try
                {
                    if (!(string.IsNullOrWhiteSpace(System.IO.Path.GetPathRoot(result))))
                    {
                        break;
                    }
                    result = result.Substring(1);
                }
                catch (ArgumentException)
                {
                    return defaultFilePath;
                }
            }
            return result.Length > 0 ? result : filePath;
        }

        /// <summary>
        /// Replace the extension of the given path
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="extension">New extension (with or without dot), null to remove it</param>
        /// <returns>Path with the new extension</returns>
        public static string ChangeExtension(string path, string extension)
        {
            // Cuts at the last dot that comes after the final separator, then appends the
            // extension, adding a dot when it lacks one. "a.txt" with "bak" gives "a.bak" and with
            // null gives "a". "d.x\a" with ".c" gives "d.x\a.c", and an empty extension leaves a
            // bare "a.".
            if (path == null)
            {
                return null;
            }
            string result = path;
            int index = path.Length;
            while (--index >= 0)
            {
                char ch = path[index];
                if (ch == '.')
                {
                    result = path.Substring(0, index);
                    break;
                }
                if (ch == DirectorySeparatorChar || ch == AltDirectorySeparatorChar || ch == VolumeSeparatorChar)
                {
                    break;
                }
            }
            if (extension != null && path.Length != 0)
            {
                if (extension.Length == 0 || extension[0] != '.')
                {
                    result += ".";
                }
                result += extension;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Strip the root directory from the path
        /// </summary>
        /// <param name="path"></param>
        /// <param name="rootDir"></param>
        /// <param name="culture"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool StripRootDir(string path, string rootDir, StringComparison culture, out string result)
        {
            // Both strings get / turned into DirectorySeparatorChar and lose trailing separators
            // before the comparison. A match must end at a separator: "C:\data\x" under root
            // "C:\data" gives "x" and true, but "C:\database" fails. An empty root matches every
            // path. The cut uses rootDir's length on the original path, whose length the
            // conversion did not change.
            var stringTrim = path.Replace('/', DirectorySeparatorChar).TrimEnd(DirectorySeparatorChar);
            rootDir = rootDir.Replace('/', DirectorySeparatorChar).TrimEnd(DirectorySeparatorChar);
            if (stringTrim.StartsWith(rootDir, culture) &&
                (rootDir.Length == 0 || stringTrim.Length == rootDir.Length || stringTrim[rootDir.Length] == DirectorySeparatorChar))
            {
                //Stripping the directory from the path
                result = path.Remove(0, rootDir.Length);
                result = result.Trim('/', '\\');
                return true;
            }
            result = string.Empty;
            return false;
        }

        /// <summary>
        /// Converts the drive letter to the virtual Imdisk storage, which is mapped to physical space
        /// </summary>
        /// <param name="filepath">Path</param>
        /// <param name="fs">FileSystem for which replacement occurs</param>
        /// <returns>The result in the form &lt;Imdisk storage&gt;:\&lt;directoryname&gt;</returns>
        public static string SubstituteDriveLetterWithRawAccess(string filepath, FileSystem fs)
        {
            // Expects a drive path such as "C:\dir\f". Its first three characters are dropped, and
            // the remaining "dir\f" is combined with fs.RootRawDirectory. Virtual paths come back
            // as given, and null or empty input throws ArgumentNullException.
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentNullException("filepath");
            }
            if (Utils.IsPathVirtual(filepath))
            {
                return filepath;
            }
            return Combine(fs.RootRawDirectory, filepath.Substring(3));
        }


        /// <summary>
        /// Converts the path that contains ImDisks mount points to the path that contains the mapped disk letter 
        /// </summary>
        /// <param name="filepath">Path</param>
        /// <param name="fs">FileSystem for which replacement occurs</param>
        /// <returns>The result in the form &lt;drive&gt;:\&lt;directoryname&gt;</returns>
        public static string SubstituteRawAccessWithDriveLetter(string filepath, FileSystem fs)
        {
            // The path comes back as given when fs has no drive letter, when the path is not
            // virtual, or when cleaning it yields nothing (that case is logged). Otherwise
            // everything from the cleaned path's first separator is appended to the file system's
            // mount point, or the mount point alone is returned if there is no separator.
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentNullException("filepath");
            }
            if (string.IsNullOrEmpty(fs.DriveLetter))
            {
                return filepath;
            }
            if (!Utils.IsPathVirtual(filepath))
            {
                return filepath;
            }
            var cleanedFilepath = Utils.CleanFilepath(filepath);
            if (string.IsNullOrEmpty(cleanedFilepath))
            {
                Configuration.Logger.LogError("Invalid path {0}", filepath);
                return filepath;
            }
            int codeBeign = cleanedFilepath.IndexOfAny(new[] { DirectorySeparatorChar, AltDirectorySeparatorChar });
            return codeBeign != -1
                    ? fs.ImdiskMountPoint + cleanedFilepath.Substring(codeBeign)
                    : fs.ImdiskMountPoint;
        }

        #endregion

        #region Well Know Paths Recognition

        public static bool IsSmartOrEncase(string imagePath)
        {
            // Upper-cases the extension and looks further only when it starts with E, S or L and
            // the file exists on the real file system. An extension starting with "EX" is accepted
            // at once, and any other is decided by a signature check of the file.
            string ext = GetExtension(imagePath).TrimStart('.').ToUpper();
            if (!string.IsNullOrEmpty(ext))
            {
                if ((ext[0] == 'E' || ext[0] == 'S' || ext[0] == 'L') &&
                    System.IO.File.Exists(imagePath))
                {
                    return ext.StartsWith("EX") || Utils.EwfCheckFileSignatureSafe(imagePath);
                }
            }
            return false;
        }

        public static bool IsAff(string imagePath)
        {
            // Case-insensitive and dot-free comparison, so "img.AFF" passes. IsManifestBelkaml and
            // IsUfd below work the same way.
            string ext = GetExtension(imagePath).TrimStart('.');
            return (!string.IsNullOrEmpty(ext) &&ext.Equals("aff", StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsManifestBelkaml(string imagePath)
        {
            string ext = GetExtension(imagePath).TrimStart('.');
            return (!string.IsNullOrEmpty(ext) && ext.Equals("belkaml", StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsUfd(string imagePath)
        {
            string ext = GetExtension(imagePath).TrimStart('.');
            return (!string.IsNullOrEmpty(ext) && ext.Equals("ufd", StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsLogicalOrPhysicalDisk(string path)
        {
            // After trailing slashes, backslashes and spaces are trimmed, this matches a bare
            // volume or device name with an optional \\.\ prefix. "C:", "C:\" and
            // "\\.\PhysicalDrive0" match, but "C:\dir" fails because of its inner separator.
            var regex = new Regex(@"^(\\\\\.\\)?[A-Za-z0-9]+:?$", RegexOptions.Compiled);
            return regex.Match(path.TrimEnd(new[] { '/', '\\', ' ' })).Success;
        }

        public static bool IsNtfsMetaFile(string path)
        {
            // Only the end of the string is compared, ignoring case, so any path ending in $Mft or
            // $LogFile counts, whatever folder it lies in.
            return
                !string.IsNullOrEmpty(path) && (
                path.EndsWith("$LogFile", StringComparison.InvariantCultureIgnoreCase) ||
                path.EndsWith("$Mft", StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsItunes(string path)
        {
            return !string.IsNullOrEmpty(path) && path.EndsWith("Manifest.mbdb", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsItunes10(string path)
        {
            return !string.IsNullOrEmpty(path) && path.EndsWith("Manifest.db", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsAndroidAbBackup(string path)
        {
            return !string.IsNullOrEmpty(path) && path.EndsWith(".ab", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsBlackberryBackup(string path)
        {
            return !string.IsNullOrEmpty(path) && (
                                    path.EndsWith(".bbb", StringComparison.InvariantCultureIgnoreCase) ||
                                    path.EndsWith(".ipd", StringComparison.InvariantCultureIgnoreCase)
                    );
        }

        public static bool IsUncPath(string path)
        {
            // Either two leading backslashes or two leading forward slashes count.
            return !string.IsNullOrEmpty(path) && (path.StartsWith(@"\\") || path.StartsWith(@"//"));
        }

        /// <summary>
        /// Strip too old timestamps inside and pre-parse valid dates
        /// <para></para>
        /// <b>Should be used while setting info.Attributes</b>
        /// </summary>
        /// <param name="fileDate">Original FileDate</param>
        /// <returns></returns>
        public static DateTime FixFileDate(DateTime fileDate)
        {
            // Raises any time earlier than this floor to the floor and returns later times
            // unchanged. DateTime comparison ignores Kind, so Local and Unspecified values are
            // compared as if they were UTC.
            var systemCreationTime = new DateTime(1601, 1, 1, 0, 0, 1, DateTimeKind.Utc);
            return fileDate < systemCreationTime ? systemCreationTime : fileDate;
        }

        #endregion
    }
}
