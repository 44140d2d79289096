using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.ContentRequest;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.Sync;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
    public static class AndroidDeviceHelper
    {
        /// <summary>
        /// Both backup formats end in a NUL character, which terminates the service string sent
        /// when the stream is opened.
        /// </summary>
        private const string _cfgBackupCommandUnder50Format = "backup:-{0}:-{1}:-all:-{2}\0";
        /// <summary>
        /// Used when the first part of the version is 5 or higher; each option is quoted as a
        /// separate shell argument rather than joined with colons.
        /// </summary>
        private const string _cfgBackupCommandOver50Format = "backup: '-{0}' '-{1}' '-all' '-{2}'\0";

        public static IEnumerable<string> GetFolderList(this AndroidDevice androidDevice, string path = "/")
        {
            androidDevice.CheckAuthorization(false, false);

            foreach (string folder in
                // The path is one single-quoted shell word; a quote inside it is closed, escaped and reopened.
                ShellConnection.ReadUntilClose(androidDevice, String.Format("cd '{0}' && ls -d */", path.Replace("'", @"'\''")))
                               .Select(array => Encoding.UTF8.GetString(array)))
            {
                int lineStart = 0;

                for (int i = 0; i < folder.Length; i++)
                {
                    // Checked once per character, so a cancel request stops even a long listing
                    // part-way through a chunk.
                    androidDevice.Cancelable.ProcessCancel();

                    // Both carriage return and line feed count as separators, so "\r\n" makes two
                    // breaks, and the empty piece between them is dropped by the length check.
                    if (!Environment.NewLine.Contains(folder[i]))
                        continue;

                    if (i - lineStart > 0)
                        yield return folder.Substring(lineStart, i - lineStart);

                    lineStart = i + 1;
                }

                // The final piece of a chunk drops its last character as well; for "a/\nb/x" the
                // tail "b/x" yields "b/".
                if (folder.Length - lineStart - 1 > 0)
                    yield return folder.Substring(lineStart, folder.Length - lineStart - 1);
            }
        }

        public static IEnumerable<AndroidAdbFile> GetFileList(this AndroidDevice androidDevice, string folderPath)
        {
            androidDevice.CheckAuthorization(false, false);

            var gettingFolderContentConnection = new GettingFolderContentConnection(androidDevice, folderPath);

            return gettingFolderContentConnection.GetFiles();
        }

        public static void CopyFile(this AndroidDevice androidDevice, string source, string destenation)
        {
            androidDevice.CheckAuthorization(false, false);

            var getFileConnection = new LoadFileConnection(androidDevice, source, destenation);
            getFileConnection.LoadFile();
        }

        /// <summary>
        /// Options are passed in the format above, as the flags bu knows ("apk", "noshared", ...).
        /// </summary>
        public static AndroidDeviceDatasource Backup(this AndroidDevice androidDevice, bool backupApk, bool backupShared, bool backupSystem)
        {
            // Only element zero of the version is examined, so 4.4 selects the under-5 format and
            // 5.0 selects the over-5 format.
            string backupCommand = String.Format(androidDevice.GetAndroidVersion()[0] < 5 ? _cfgBackupCommandUnder50Format : _cfgBackupCommandOver50Format,
                backupApk ? "apk" : "noapk",
                backupShared ? "shared" : "noshared",
                backupSystem ? "system" : "nosystem");

            return androidDevice.GetBackupDatasource(backupCommand);
        }

        /// <summary>
        /// Provides an IComparer&lt;string&gt; and Comparer for strings which are compared like FRED2, FRED20, FRED100 etc.
        /// </summary>
        public class AlphaNumericComparer : IComparer, IComparer<string>
        {
            /// <summary>
            /// Compare using IComparer interface rather than IComparer&lt;string&gt;
            /// </summary>
            /// <param name="x">an object, must be a string</param>
            /// <param name="y">an object, must be a string</param>
            /// <returns>an int, less than zero if x is less than y, zero if x equals y, greater than zero if x is greater than y.</returns>
            public int Compare(object x, object y)
            {
                string s1 = x as string;
                // A non-string argument makes the pair compare as equal rather than throwing.
                if (s1 == null)
                    return 0;

                string s2 = y as string;
                if (s2 == null)
                    return 0;

                return Compare(s1, s2);
            }

            /// <summary>
            /// Compare
            /// </summary>
            /// <param name="s1">First string</param>
            /// <param name="s2">Second string</param>
            /// <returns>an int, less than zero if x is less than y, zero if x equals y, greater than zero if x is greater than y.</returns>
            public int Compare(string s1, string s2)
            {
                int len1 = s1.Length;
                int len2 = s2.Length;
                int marker1 = 0;
                int marker2 = 0;

                // Walk through two the strings with two markers.
                while (marker1 < len1 && marker2 < len2)
                {
                    char ch1 = s1[marker1];
                    char ch2 = s2[marker2];

                    // Some buffers we can build up characters in for each chunk.
                    char[] space1 = new char[len1];
                    int loc1 = 0;
                    char[] space2 = new char[len2];
                    int loc2 = 0;

                    // Walk through all following characters that are digits or
                    // characters in BOTH strings starting at the appropriate marker.
                    // Collect char arrays.
                    do
                    {
                        space1[loc1++] = ch1;
                        marker1++;

                        if (marker1 < len1)
                            ch1 = s1[marker1];
                        else
                            break;
                    } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                    do
                    {
                        space2[loc2++] = ch2;
                        marker2++;

                        if (marker2 < len2)
                            ch2 = s2[marker2];
                        else
                            break;
                    } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                    // If we have collected numbers, compare them numerically.
                    // Otherwise, if we have strings, compare them alphabetically.
                    string str1 = new string(space1);
                    string str2 = new string(space2);

                    // Set default.
                    int result = 0;

                    if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                    {
                        // BigInteger, as a digit run of a date stamp is too long for an int.
                        BigInteger thisNumericChunk = BigInteger.Parse(str1);
                        BigInteger thatNumericChunk = BigInteger.Parse(str2);
                        result = thisNumericChunk.CompareTo(thatNumericChunk);
                    }
                    else
                    {
                        result = str1.CompareTo(str2);
                    }

                    if (result != 0)
                        return result;
                }

                // When every chunk matches, the shorter string sorts first; "FRED" comes before
                // "FRED2".
                return len1 - len2;
            }
        }
    }
}
