/*
 * Gathers shared helpers for the driver interface: constants for the native library and the
 * "image:" path format, wildcard-to-regex file name matching, path trimming and parsing, discovery
 * of the segment files of split AFF, EnCase and raw disk images, checks for the program's own
 * files in script mode, and conversion of Unix timestamps. FileMatcher.Create picks a matcher,
 * which builds its regexes through TranslatePatternToRegex. CleanFilepath chains TrimEndSlashes
 * and ParseNativeFilepath. DirectoryHandle relies on DLLName, EmptyAttrTime and
 * UnixTimestampToDateTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Fennetor.IO.Driver.Interface
{
    public static class Utils
    {
        public const int STRING_ARRAY_SIZE = 10;
        /// <summary>
        /// Used as the SizeConst of NATIVE_IO_FIND_DATA.cFileName, so changing it changes the
        /// managed record size, which must match the native library.
        /// </summary>
        public const int MAX_UNICODE_PATH = 4096;

        // Max numbers of raw image fragments.
        private const int MAX_NUMBER_OF_RAW_IMAGE_PARTS = 999;
        // Max numbers of encase image fragments(from .E01 to .E99).
        private const int MAX_NUMBER_OF_ENCASE_IMAGE_PARTS = 99;

        public static readonly string ImageFilePattern =
            string.Format(
                "^{0}[/\\\\]+(?<{1}>[0-9a-zA-Z-]+)[/\\\\](?<{2}>vol_(?<{3}>\\d)(_(?<{4}>\\d))?.*)",
                      ImageFileSystemPrefix,
                      GuidGroup,
                      FilepathGroup,
                      OffsetGroup,
                      SnapshotGroup);

        /// <summary>
        /// Prefixes each regex metacharacter that may occur literally in a file name pattern with a
        /// backslash; '*' and '?' are left for the control table.
        /// </summary>
        private static readonly Dictionary<string, string> FilePatternSpecialSymTranslationTable =
            new Dictionary<string, string>
            {
                {"\\", @"\\"},
                {"(", @"\("},
                {")", @"\)"},
                {"+", @"\+"},
                {"{", @"\{"},
                {"}", @"\}"},
                {".", @"\."},
                {"$", @"\$"},
                {"^", @"\^"},
                {"[", @"\["},
                {"]", @"\]"},
            };

        /// <summary>
        /// Applied after the special-symbol table, so the '.' inserted here is not escaped again:
        /// "a*" becomes "a.*", not "a\.*". '?' allows zero or one character.
        /// </summary>
        private static readonly Dictionary<string, string> FilePatternControlSymTranslationTable =
            new Dictionary<string, string>
            {
                {"*", @".*"},
                {"?", @".?"},
            };

        public const string DLLName = "FSDriver.dll";
        public const string FreeSpaceFilename = "$FreeSpace";
        public const string ImageFileSystemPrefix = "image:";

        public const string GuidGroup = "guid";
        public const string FilepathGroup = "filepath";
        public const string OffsetGroup = "offset";
        public const string SnapshotGroup = "snapshot";

        public const string AllFilesPattern = "*.*";
        public const string AllDirsPattern = "*";

        #region Empty File Time

        /// <summary>
        /// default(DateTime), which is 0001-01-01 00:00:00 with Kind Unspecified, serves as the
        /// value for a closed handle or an unrepresentable timestamp.
        /// </summary>
        internal static DateTime EmptyAttrTime = default(DateTime);

        #endregion

        #region File Pattern Match

        internal interface IFileMatchPattern
        {
            bool IsMatch(string filename);
        }

        private struct AllFileMatchPattern : IFileMatchPattern
        {
            /// <summary>
            /// One shared instance, returned by FileMatcher.Create for every match-all pattern.
            /// </summary>
            public static IFileMatchPattern AllFilesMatcher = new AllFileMatchPattern();

            public bool IsMatch(string filename)
            {
                return true;
            }
        }

        /// <summary>
        /// Works in one of two modes, chosen by whether the pattern contains a dot. With a dot, the
        /// name and the extension each get their own regex. Without one, a single regex is matched
        /// against the whole file name.
        /// </summary>
        private struct NameExtFileMatchPattern : IFileMatchPattern
        {
            private bool isPartsPattern;
            private Regex pattern;
            private Regex extPattern;
            private Regex namePattern;

            public NameExtFileMatchPattern(string pattern)
            {
                isPartsPattern = false;
                // The last dot splits the pattern: "abc*.xml" gives the name regex "^abc.*$" and
                // the extension regex "^xml$". "a.b.c" splits into "a.b" and "c", and "abc." gives
                // an extension regex of "^$", which matches only an empty extension.
                int dotpos = pattern.LastIndexOf(".", StringComparison.InvariantCultureIgnoreCase);
                if (dotpos >= 0)
                {
                    string name = pattern.Substring(0, dotpos);
                    string ext = pattern.Substring(dotpos + 1);
                    namePattern = TranslatePatternToRegex(name);
                    extPattern = TranslatePatternToRegex(ext);
                    this.pattern = null;
                    isPartsPattern = true;
                }
                else
                {
                    namePattern = null;
                    extPattern = null;
                    this.pattern = TranslatePatternToRegex(pattern);
                }
            }

            #region IFileMatchPattern Members

            public bool IsMatch(string filename)
            {
                // A null file name never matches, in either mode.
                if (filename == null)
                {
                    return false;
                }

                if (isPartsPattern)
                {
                    // Both parts must match. A null from the Path helpers becomes an empty string,
                    // so a pattern like "abc." can still match a name that has no extension.
                    string name = Path.GetFileNameWithoutExtension(filename) ?? string.Empty;
                    string ext = Path.GetExtension(filename, false) ?? string.Empty;
                    return extPattern.IsMatch(ext) && namePattern.IsMatch(name);
                }

                // Dotless mode: "abc*" becomes "^abc.*$", so "abc1.txt" matches because the whole
                // name, dot included, is tested.
                return pattern.IsMatch(filename);
            }

            #endregion
        }

        internal static class FileMatcher
        {
            public static IFileMatchPattern Create(string pattern)
            {
                // Null, empty, "*.*" and "*" all mean every file and skip building any regex; any
                // other pattern, such as "*.txt", builds regexes.
                if (string.IsNullOrEmpty(pattern) ||
                    AllFilesPattern.Equals(pattern, StringComparison.InvariantCultureIgnoreCase) ||
                    "*".Equals(pattern, StringComparison.InvariantCultureIgnoreCase))
                {
                    return AllFileMatchPattern.AllFilesMatcher;
                }

                return new NameExtFileMatchPattern(pattern);
            }
        }

        #endregion

        /// <summary>
        /// Translates a file name pattern into a regular expression.
        /// This method translates only the following format: "*.*", "abc.*", "*.xml", "abc*.xml"
        /// , where xml could 'x', 'x?' or 'x*'.
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static Regex TranslatePatternToRegex(string pattern)
        {
            // At first translates all special symbols: '.', '$', etc. which just do not need
            // to put into pattern as is.
            FilePatternSpecialSymTranslationTable.All(translationPair =>
                                                          {
                                                              // The lambda assigns to the captured pattern, so
                                                              // each replacement sees the previous result. All is
                                                              // used only to visit every pair, and returning true
                                                              // keeps it from stopping early.
                                                              pattern = (pattern.Replace(translationPair.Key, translationPair.Value));
                                                              return true;
                                                          });

            // Then translates control symbols, like '*' - the symbol which declares
            // "any" symbol over there.
            FilePatternControlSymTranslationTable.All(translationPair =>
                                                          {
                                                              pattern = (pattern.Replace(translationPair.Key, translationPair.Value));
                                                              return true;
                                                          });

            // Anchors the pattern at both ends so that only the whole name is matched.
            pattern = string.Format("^{0}$", pattern);
            // The anchored result is case-insensitive: "x?" becomes "^x.?$", which matches "x" and
            // "XM" but not "xml".
            return new Regex(pattern,
                             RegexOptions.IgnoreCase | RegexOptions.Compiled);
        }

        /// <summary>
        /// Examples: "dir/sub\\" becomes "dir/sub", "C:\\" is trimmed to "C:" and then restored to
        /// "C:\", and "\\" becomes an empty string. Null and empty inputs are returned unchanged.
        /// </summary>
        internal static string TrimEndSlashes(string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
            {
                return filepath;
            }

            filepath = filepath.TrimEnd('/', '\\');

            // we need to add backslash for a root drive path ONLY
            // e.g. "C:" -> "C:\", But we don't change path for any other pathes
            // Note, no slash dividers here
            if (filepath.Length == "C:".Length &&
                char.IsLetter(filepath[0]) &&
                filepath[1] == ':')
            {
                filepath += "\\";
            }

            return filepath;
        }

        /// <summary>
        /// Parses native path to FSDriver dll, e.g. "image:/guid/filename".
        /// The result of parsing is guid and short path (e.g. "filename").
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="guid"></param>
        /// <param name="shortFilepath"></param>
        /// <returns></returns>
        public static bool ParseNativeFilepath(string filepath, out int guid, out string shortFilepath)
        {
            // These defaults stand on every early false return; a failed int.TryParse below sets
            // guid to 0 instead.
            guid = -1;
            shortFilepath = string.Empty;

            if (string.IsNullOrEmpty(filepath))
            {
                return false;
            }

            if (!filepath.StartsWith(ImageFileSystemPrefix, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // Normalizing to backslashes lets both separator styles go through the same index
            // search.
            filepath = filepath.Replace('/', '\\');

            // GUID component
            int guidEndPos = filepath.IndexOf("\\", StringComparison.InvariantCultureIgnoreCase);
            if (guidEndPos == -1)
            {
                return false;
            }

            // For "image:/12/vol_0/a.txt" the first backslash is at 6 and the second at 9, which
            // gives guid 12 and the short path "vol_0\a.txt".
            int filenameEndPos = filepath.IndexOf("\\", guidEndPos + 1, StringComparison.InvariantCultureIgnoreCase);
            if (filenameEndPos == -1)
            {
                return false;
            }

            // The identifier must parse as an int, so non-numeric identifiers that
            // ImageFilePattern would accept, such as "abc-1", make this return false.
            if (!int.TryParse(filepath.Substring(guidEndPos + 1, filenameEndPos - guidEndPos - 1), out guid))
            {
                return false;
            }

            shortFilepath = filepath.Substring(filenameEndPos + 1);
            return true;
        }

        /// <summary>
        /// "image:/3/vol_0/dir/" is trimmed and then reduced to "vol_0\dir". Paths that are not
        /// native come back only trimmed.
        /// </summary>
        public static string CleanFilepath(string filepath)
        {
            filepath = TrimEndSlashes(filepath);

            int guid;
            string shortFilepath;
            if (!ParseNativeFilepath(filepath, out guid, out shortFilepath))
            {
                return filepath;
            }

            return shortFilepath;
        }

        public static string NormalizeFilePath(string mountPath)
        {
            return TrimEndSlashes(mountPath);
        }

        public static bool IsPathVirtual(string path)
        {
            // Unlike ParseNativeFilepath, this uses the default culture-sensitive, case-sensitive
            // StartsWith.
            return !string.IsNullOrEmpty(path) && path.StartsWith(ImageFileSystemPrefix);
        }

        /// <summary>
        /// Null or empty input, and any exception thrown by the signature check, both give false.
        /// </summary>
        public static bool EwfCheckFileSignatureSafe(string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
            {
                return false;
            }

            try
            {
                return EWF.Handle.CheckFileSignature(filepath);
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Always returns exactly one entry. When the containing folder's extension equals ".afd",
        /// that folder is returned instead of the file: "x/img.afd/p.aff" gives "x/img.afd".
        /// </summary>
        public static IList<string> CollectAffImageParts(string imageFilePath)
        {
            IList<string> imageFileParts = new List<string>();

            string topDir = Path.GetDirectoryName(imageFilePath);

            string fileName = Path.GetFileNameWithoutExtension(imageFilePath);
            string extension = Path.GetExtension(imageFilePath, true);

            // checks folder name extension for .afd format
            if (string.Equals(Path.GetExtension(topDir, true), ".afd"))
            {
                // top folder
                imageFileParts.Add(topDir);
            }
            else
            {
                // the actual single/parts aff file
                imageFileParts.Add(imageFilePath);
            }

            return imageFileParts;
        }

        /// <summary>
        /// The given path is always the first entry, and probing always starts at segment 02,
        /// whatever number the given path carries.
        /// </summary>
        public static IList<string> CollectEncaseImageParts(string imageFilePath)
        {
            IList<string> imageFileParts = new List<string>();
            imageFileParts.Add(imageFilePath);

            string fileName = Path.GetFileNameWithoutExtension(imageFilePath);
            // Only the first letter of the extension is kept as the segment prefix, or "EX" for
            // extensions starting with "EX": "E01" gives "E" and "Ex01" gives "EX".
            string extension = Path.GetExtension(imageFilePath, true).TrimStart('.').ToUpper();
            string namePart = extension.Substring(0, 1);
            if (namePart[0] == 'E' && extension[1] == 'X')
            {
                namePart += "X";
            }


            string dir = Path.GetDirectoryName(imageFilePath);

            List<string> numberedNames = new List<string>();
            for (int i = 2; i <= MAX_NUMBER_OF_ENCASE_IMAGE_PARTS; i++)
            {
                numberedNames.Add(i.ToString("00"));
            }

            // regular
            IList<char> letters = new[]
                                      {
                                           'A', 'B', 'C', 'D', 'E', 'F',
                                          'G', 'H', 'I', 'J', 'K', 'L', 'M',
                                          'N', 'O', 'P', 'Q', 'R', 'S', 'T',
                                          'U', 'V', 'W', 'X', 'Y', 'Z'
                                      };
            // Produces "AA", "AB" … "AZ", "BA" … "ZZ", which are 676 suffixes tried after "02" to
            // "99".
            var lettersNames = letters.SelectMany((l1, id) => letters.Select((l2, id2) => string.Format("{0}{1}", l1, l2)));


            foreach (var extPart in numberedNames.Concat(lettersNames))
            {
                string filepath = Path.Combine(dir, string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}.{1}{2}",
                    fileName,
                    namePart,
                    extPart));

                // Probing stops at the first segment that is missing or, unless the prefix is
                // "EX", that fails the signature check. For "img.E01" the candidates run "img.E02"
                // … "img.E99", then "img.EAA" onward.
                if (!System.IO.File.Exists(filepath) || !("EX".Equals(namePart) || EwfCheckFileSignatureSafe(filepath)))
                {
                    break;
                }

                imageFileParts.Add(filepath);
            }

            return imageFileParts;
        }

        /// <summary>
        /// Collects consecutive segments and stops at the first gap. A numeric extension such as
        /// "001" probes "002", "003" and so on, up to 999. Any other extension, such as "dd",
        /// probes "img(2).dd", "img(3).dd" and so on. With no extension, only the given path is
        /// returned.
        /// </summary>
        public static IList<string> CollectRawImageParts(string imageFilePath)
        {
            IList<string> imageFileParts = new List<string>();
            imageFileParts.Add(imageFilePath);

            string ext = Path.GetExtension(imageFilePath, true);
            if (string.IsNullOrEmpty(ext)) 
            {
                return imageFileParts;
            }

            ext = ext.Remove(0, 1); // remove '.'

            int extNumber = 0;
            string fileName = Path.GetFileNameWithoutExtension(imageFilePath);
            string dir = Path.GetDirectoryName(imageFilePath);
            // A non-numeric extension such as "dd" switches to the "name(i).ext" style of naming.
            if (!int.TryParse(ext, out extNumber))
            {
                for (int i = 2; i < MAX_NUMBER_OF_RAW_IMAGE_PARTS; i++)
                {
                    string filepath = Path.Combine(dir, string.Format("{0}({1}).{2}", fileName, i, ext));
                    if (!System.IO.File.Exists(filepath))
                    {
                        break;
                    }

                    imageFileParts.Add(filepath);
                }
            }
            else
            {
                // New numbers are always written with three digits, so "disk.1" probes "disk.002"
                // rather than "disk.2".
                for (int i = extNumber + 1; i <= MAX_NUMBER_OF_RAW_IMAGE_PARTS; i++)
                {
                    string filepath = Path.Combine(dir, string.Format(CultureInfo.InvariantCulture, "{0}.{1}", fileName, i.ToString("000")));
                    if (!System.IO.File.Exists(filepath))
                    {
                        break;
                    }

                    imageFileParts.Add(filepath);
                }
            }

            return imageFileParts;
        }


        /// <summary>
        /// Only in the script environment is a directory compared, case-insensitively, with the
        /// application folder after separators are normalized; outside it, on empty input, or on
        /// any exception the result is false.
        /// </summary>
        internal static bool IsInternalDirectory(string dirPath)
        {
            if (!Configuration.IsScriptEnvirounment)
            {
                return false;
            }

            if (string.IsNullOrEmpty(dirPath))
            {
                return false;
            }

            try
            {
                dirPath = dirPath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                return dirPath.Equals(Path.ApplicationExecutableFolder, StringComparison.InvariantCultureIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        internal static bool IsInternalFiles(string filepath)
        {
            if (!Configuration.IsScriptEnvirounment)
            {
                return false;
            }

            if (string.IsNullOrEmpty(filepath))
            {
                return false;
            }

            try
            {
                // Case-sensitive suffix test without a dot: names ending in "exe" or "dll" are
                // checked, and any other file is not internal.
                if (!(filepath.EndsWith("exe") || filepath.EndsWith("dll")))
                {
                    return false;
                }

                return IsInternalDirectory(Path.GetDirectoryName(filepath));
            }
            catch
            {
                return false;
            }
        }

        internal static DateTime UnixTimestampToDateTime(long unixTimestamp)
        {
            var date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The bounds keep AddSeconds from throwing. They work out to -62135596800 and
            // 253402300799 seconds, the range of DateTime relative to 1970 UTC.
            if (unixTimestamp < (DateTime.MinValue.Ticks - date.Ticks) / TimeSpan.TicksPerSecond ||
                unixTimestamp > (DateTime.MaxValue.Ticks - date.Ticks) / TimeSpan.TicksPerSecond)
            {
                return EmptyAttrTime;
            }

            // The result has Kind Utc: 0 gives 1970-01-01 00:00:00 and 86400 gives 1970-01-02.
            return date.AddSeconds(unixTimestamp);
        }
    }
}
