using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Helper class for filename operations in case data folder 
    /// </summary>
    public static class CaseDataHelper
    {
        public const string IoIndexFolderName = "IoIndex";

        public const string OptionsFolderName = "Options";

        public const string LogFolderName = "Logs";

        public const string HashSetsFolderName = "HashSets";

        public const string DecryptedFilesFolderName = "Decrypted";

        public const string KeyFramesShortFolderName = "KeyFrames";

        public const string CaseDataFolderName = "CaseData";

        public const string LuceneFolderName = "Index";

        private static object locker = new object();

        /// <summary>
        /// Maximum allowed number of file in one folder
        /// </summary>
        private const int maxAllowedNumberOfFilesInFolder = 2048;

        /// <summary>
        /// [ProfileId] = [dataFolderName : total files count in this folder]
        /// </summary>
        private static readonly IDictionary<int, Tuple<string, long>> profileIdToDataDirectoryCache = 
            new Dictionary<int, Tuple<string, long>>();

        private static string logsRootDirectory = null;

        /// <summary>
        /// Rebuilds the per-profile folder cache from disk; only numeric directory names are
        /// treated as profile folders.
        /// </summary>
        public static void RefreshCaseDataCache()
        {
            ICase caze = ApplicationEnvironment.CurrentCase;
            lock (locker)
            using (var caseDataRoot = DirectoryInfo.Create(caze == null
                                                               ? CurrentCaseDataDirectoryPath
                                                               : Path.Combine(CurrentCaseDataDirectoryPath, InternalCaseFolderName(caze.CaseName))))
            {
                // Cleared inside the using so that a failure to open the root leaves the old cache
                // in place.
                profileIdToDataDirectoryCache.Clear();
                foreach (DirectoryInfo profileDir in caseDataRoot.GetDirectories())
                {
                    using (profileDir)
                    {
                        int profileId;
                        if (!int.TryParse(profileDir.Name, out profileId))
                        {
                            continue;
                        }
                        long filesInDirectory = 0;
                        // Splits the profile's file count into a subfolder number and a count
                        // within it. Example: 5000 files gives folder "2" holding 904 (5000 = 2 *
                        // 2048 + 904).
                        long directoryName = Math.DivRem(
                            profileDir.TotalNumberOfFiles(),
                            maxAllowedNumberOfFilesInFolder,
                            out filesInDirectory);
                        // Add throws on a duplicate id, so two directories parsing to the same
                        // number (for example "7" and "07") would abort the refresh.
                        profileIdToDataDirectoryCache.Add(
                            profileId,
                            new Tuple<string, long>(directoryName.ToString(), filesInDirectory));
                    }
                }
            }
        }


        /// <summary>
        /// Full path to current case' options storage directory.
        /// Do not forget to create a directory before save.
        /// </summary>
        public static string CurrentCaseOptionsStorageDirectory
        {
            get
            {
                return Path.Combine(CurrentCaseDataDirectoryPath, OptionsFolderName);
            }
        }

        public static string LogsRootDirectory
        {
            get
            {
                // An explicitly set value overrides the computed path; setting null goes back to
                // computing it.
                if (logsRootDirectory != null)
                {
                    return logsRootDirectory;
                }
                // With no open case, logs go under the configured root directly.
                return Path.Combine(ApplicationEnvironment.CurrentCase == null
                                        ? Configuration.CaseDataRootDir
                                        : CurrentCaseDataDirectoryPath,
                                    LogFolderName);
            }
            set { logsRootDirectory = value; }
        }

        /// <summary>
        /// Log path, if you pass root is as argument
        /// </summary>
        /// <param name="caseRoot"></param>
        /// <returns></returns>
        public static string GetLogFolderForRoot(string caseRoot)
        {
            return Path.Combine(caseRoot, LogFolderName);
        }


        /// <summary>
        /// Full path to current case' decrypted list storage directory.
        /// Do not forget to create a directory before save.
        /// </summary>
        public static string DecryptedDataRootDirectory
        {
            get
            {
                return Path.Combine(CurrentCaseDataDirectoryPath, DecryptedFilesFolderName);
            }
        }


        /// <summary>
        /// Get absolute path to keyFrame from CaseData folder.
        /// </summary>
        /// <param name="keyFrameRelativePath">path to key frame relative to CaseData folder.</param>
        /// <returns>absolute path to keyFrame file</returns>
        public static string GetKeyFrameAbsolutePath(string keyFrameRelativePath)
        {
            return Path.Combine(CurrentCaseDataDirectoryPath, keyFrameRelativePath);
        }


        /// <summary>
        /// Root folder where MIME messages are stored.
        /// </summary>
        public static string CurrentCaseDataDirectoryPath
        {
            get
            {
                return CaseDataDirectoryPath;
            }
        }

        public static string LuceneIndexDirectoryPath
        {
            get
            {
                return Directory.EnsureExistence(Path.Combine(CurrentCaseDataDirectoryPath, LuceneFolderName));
            }
        }

        /// <summary>
        /// Root folder where MIME messages are stored.
        /// </summary>
        public static string CaseDataDirectoryPath
        {
            //in here we effectively rely on atomicity of string access.
            get
            {
                return Configuration.CaseDataRootDir;
            }
        }



        /// <summary>
        /// Returns internal case folder name.
        /// </summary>
        /// <param name="displayName">Display name which should be converted with this method</param>
        /// <returns>Converted name (fs valid)</returns>
        public static string InternalCaseFolderName(string displayName)
        {
            if (!string.IsNullOrEmpty(displayName))
            {
                // Each character that is invalid in a file name becomes a space, so different
                // display names can map to the same folder name.
                return displayName.Replace(Path.GetInvalidFileNameChars(), ' ');
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets relative path to file from CaseData folder for a given profile
        /// </summary>
        /// <param name="profile">profile-owner of the file</param>
        /// <returns>Relative path like {CaseName}\{ProfileId}</returns>
        public static string GetRelativeDataFolderForProfile(IProfile profile)
        {
            return GetRelativeDataFolderForProfile(profile.Id);
        }

        /// <summary>
        /// Gets relative path to file from CaseData folder for a given profile
        /// </summary>
        /// <param name="profileId">id of the profile-owner of the file</param>
        /// <returns>Relative path like {CaseName}\{ProfileId}</returns>
        public static string GetRelativeDataFolderForProfile(int profileId)
        {
            return GetRelativeDataFolderForProfile(ApplicationEnvironment.CurrentCase, profileId);
        }

        /// <summary>
        /// Without a current case the relative folder is empty, so callers end up writing directly
        /// under the case data root.
        /// </summary>
        private static string GetRelativeDataFolderForProfile(ICase caze, int profileId)
        {
            if (caze == null)
            {
                return string.Empty;
            }
            return Path.Combine(caze.CaseName.Replace(Path.GetInvalidFileNameChars(), ' '),
                                profileId.ToStrInv()); //casename\profileId
        }


        /// <summary>
        /// Gets absolute path to directory in CaseData folder for a given profile
        /// </summary>
        /// <param name="profile">profile-owner of the file</param>
        /// <returns>absolute directory like {CaseDataRoot}\CaseName\{ProfileId}</returns>
        public static string GetFullDataFolderForProfile(IProfile profile)
        {
            return GetFullDataFolderForProfile(profile.Id);
        }

        /// <summary>
        /// Gets absolute path to directory in CaseData folder for a given profile
        /// </summary>
        /// <param name="profileId">id of the profile-owner of the file</param>
        /// <returns>absolute directory like {CaseDataRoot}\CaseName\{ProfileId}</returns>
        public static string GetFullDataFolderForProfile(int profileId)
        {
            return Path.Combine(CaseDataDirectoryPath, GetRelativeDataFolderForProfile(profileId));
        }

        public static string GetFullDataFolderForProfile(ICase caze, int profileId)
        {
            return Path.Combine(CaseDataDirectoryPath, GetRelativeDataFolderForProfile(caze, profileId));
        }



        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="profile">profile-owner of the file</param>
        /// <param name="middleName">directory name to puth file to</param>
        /// <param name="extension">file extension</param>
        /// <param name="relativePath">relative path to file</param>
        /// <returns>absolute path to non-existent file</returns>
        private static string GetNonexistentFileInCaseDataFolder(IProfile profile, string middleName, string extension, out string relativePath)
        {
            return GetNonexistentFileInCaseDataFolder(profile.Id, middleName, extension, out relativePath);
        }


        /// <summary>
        /// Callers must hold locker, because the cache is a plain Dictionary read and written here.
        /// </summary>
        private static string GetDirectoryPath(int profileId, string middleName, out Tuple<string, long> dataFolder, out string relativePath)
        {
            if (!profileIdToDataDirectoryCache.TryGetValue(profileId, out dataFolder))
            {
                //there are no files for the profile
                dataFolder = new Tuple<string, long>("0", 0);
                // A new profile starts at folder "0", which maps to the middle-name folder itself
                // with no numbered subfolder.
                profileIdToDataDirectoryCache.Add(profileId, dataFolder);
            }
            
            relativePath = Path.Combine(GetRelativeDataFolderForProfile(profileId),
                                               middleName);
            // Only folders after the first get a numbered subfolder: "0" stays at
            // {case}\{profile}\{middleName}, "1" goes to {case}\{profile}\{middleName}\1.
            if (!dataFolder.Item1.EqInvNoCase("0"))
            {
                relativePath = Path.Combine(relativePath, dataFolder.Item1);
            }
            // Creates the directory so that the returned path can be written to at once.
            return Directory.EnsureExistence(Path.Combine(CaseDataDirectoryPath, relativePath));
        }

        /// <summary>
        /// Updates data folder record for the profile.
        /// If greater than 2048, creates new empty folder
        /// (or takes existing, following int sequence).
        /// Example:
        /// 001 => 002
        /// 1999 => 2000
        /// 2000 if fills => creates 2001 if was not created
        /// </summary>
        /// <param name="dataFolder">current data folder</param>
        /// <param name="filename">filename, so directory count is updated</param>
        private static void UpdateDataFolderCache(int profileId, Tuple<string, long> dataFolder, string filename)
        {
            // The count is compared before it is increased, so a folder takes 2049 files before
            // rolling over. Folders are per profile, not per middle name, so all file kinds of one
            // profile share the same count.
            if (dataFolder.Item2 > maxAllowedNumberOfFilesInFolder)
            {
                string newDataFolderName = dataFolder.Item1;
                int newDataFolderInt = 0;
                // A name that is not numeric restarts the sequence, so the next folder is "1".
                if (!int.TryParse(newDataFolderName, out newDataFolderInt))
                {
                    newDataFolderInt = 0;
                }
                newDataFolderInt++;
                dataFolder = new Tuple<string, long>(newDataFolderInt.ToStrInv(), 0);
            }
            else
            {
                dataFolder = new Tuple<string, long>(dataFolder.Item1, dataFolder.Item2 + 1);
            }
            profileIdToDataDirectoryCache[profileId] = dataFolder;
        }

        /// <summary>
        /// The lock keeps the cache read, the unique-name choice and the cache update atomic, so
        /// parallel callers neither receive the same path nor lose count updates.
        /// </summary>
        private static string GetNonexistentFileInCaseDataFolder(int profileId, string middleName, string shortFilenameFormat, int currentPostfixIndex, out int postfixIndex, out string relativePath)
        {
            lock (locker)
            {
                Tuple<string, long> dataFolder;
                string relativeDirectory;

                string directoryPath = GetDirectoryPath(profileId,
                                                        middleName,
                                                        out dataFolder,
                                                        out relativeDirectory);

                string noexisting = FileHelper.GetNotExistingFileName(directoryPath,
                                                            shortFilenameFormat,
                                                            currentPostfixIndex,
                                                            out postfixIndex,
                                                            out relativePath);
                UpdateDataFolderCache(profileId, dataFolder, relativePath);
                // FileHelper returns a name relative to directoryPath; it is prefixed here so
                // callers get a path relative to the case data root.
                relativePath = Path.Combine(relativeDirectory, relativePath);
                return noexisting;
            }
        }


        private static string GetNonexistentFileInCaseDataFolder(int profileId, string middleName, string extension, out string relativePath)
        {

            lock (locker)
            {
                Tuple<string, long> dataFolder;
                string relativeDirectory;

                string directoryPath = GetDirectoryPath(profileId,
                                                        middleName,
                                                        out dataFolder,
                                                        out relativeDirectory);

                // The running file count is used as the base name, so files are numbered in order,
                // such as "17.jpg"; GetUniqueFileName deals with names already on disk.
                string unique = FileHelper.GetUniqueFileName(directoryPath,
                                                             dataFolder.Item2 + extension);
                string filenameOnly = Path.GetFileName(unique);
                UpdateDataFolderCache(profileId, dataFolder, filenameOnly);
                relativePath = Path.Combine(relativeDirectory, filenameOnly);
                return unique;
            }
        }

        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="pdfExtension">speex file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentSpeexFileInCaseDataFolder(IProfile device, string pdfExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(device, "Speex", pdfExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="pdfExtension">pdf file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentPdfFileInCaseDataFolder(IProfile device, string pdfExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(device, "Pdf", pdfExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="aviExtension">avi file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentAviFileInCaseDataFolder(IProfile device, string aviExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(device, "Avi", aviExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="bmpExtension">bmp file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentBmpFileInCaseDataFolder(IProfile device, string bmpExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(device, "Bmp", bmpExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="gifExtension">gif file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentGifFileInCaseDataFolder(IProfile device, string gifExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(device, "Gif", gifExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="jpegExtension">jpeg file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentJpegFileInCaseDataFolder(IProfile device, string jpegExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(device, "Jpeg", jpegExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="mimeExtension">mime document extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentMimeFileInCaseDataFolder(IDeviceKeyAbstraction device, string mimeExtension, out string filepath)
        {
            // This cast throws InvalidCastException if the device does not also implement
            // IProfile; the other IDeviceKeyAbstraction overloads below rely on the same cast.
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "Mime", mimeExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="tbbExtension">tbb file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentTbbFileInCaseDataFolder(IDeviceKeyAbstraction device, string tbbExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "Tbb", tbbExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="mp4Extension">mp4 file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentMp4FileInCaseDataFolder(IDeviceKeyAbstraction device, string mp4Extension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "Mp4", mp4Extension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="profileId">id or profile-owner of the source file</param>
        /// <param name="extension">file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentOleFileInCaseDataFolder(int profileId, string extension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(profileId, "Ole", extension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData
        /// </summary>
        /// <param name="profileId">id or profile-owner of the source file</param>
        /// <param name="extension">file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentOOXMLFileIncaseDataFolder(int profileId, string extension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(profileId, "OOXML", extension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="pngExtension">png file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentPngFileInCaseDataFolder(IDeviceKeyAbstraction device, string pngExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "Png", pngExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="dbNameExtension">Sqlite file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentSqliteFileInCaseDataFolder(IDeviceKeyAbstraction device, string dbNameExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "Sqlite", dbNameExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="profileId">id or owner-profile of the source file</param>
        /// <param name="thumbCacheNamerExtension">thumb cache namer extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentThumbFileInCaseDataFolder(int profileId, string thumbCacheNamerExtension, out string filepath)
        {
            return GetNonexistentFileInCaseDataFolder(profileId, "Thumbs", thumbCacheNamerExtension, out filepath);
        }


        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="profileid">id of the profile-owner of the file</param>
        /// <param name="wmfNameExtension">wmf file extension</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentWmfFileInCaseDataFolder(int profileid, string wmfNameExtension, out string filepath)
        {
           return GetNonexistentFileInCaseDataFolder(profileid, "Wmf", wmfNameExtension, out filepath);
        }

        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="id">id of the profile-owner of the file</param>
        /// <param name="thumbnailImageShortFilenameFormat">filename for the file</param>
        /// <param name="index">index of filename</param>
        /// <param name="relativePath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentThumbsFileInCaseDataFolder(int id, string thumbnailImageShortFilenameFormat, int index, out int i, out string relativePath)
        {
            return GetNonexistentFileInCaseDataFolder(id, "Thumbs", thumbnailImageShortFilenameFormat, index, out i, out relativePath);
        }

        /// <summary>
        /// Gets unique file-path for an embedded file
        /// Same file name (with different index) will have other file-paths
        /// </summary>
        /// <param name="id">id of the owner profile</param>
        /// <param name="originalFileName">original file name</param>
        /// <param name="filepath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNoneexistentEmbeddedFileInCaseDataFolder(int id, string originalFileName, out string filepath)
        {
            // Files without an extension are stored as .dat.
            string fileext = Path.GetExtension(originalFileName, true);
            if (string.IsNullOrEmpty(fileext))
            {
                fileext = ".dat";
            }
            return GetNonexistentFileInCaseDataFolder(id, "embeddedfile", fileext, out filepath);
        }



        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="registryExtension">registry file extension</param>
        /// <param name="filePath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentRegistryFileInCaseDataFolder(IDeviceKeyAbstraction device, string registryExtension, out string filePath)
        {
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "RegistryFile", registryExtension, out filePath);
        }


        /// <summary>
        /// Get a unique file path in CaseData folder
        /// </summary>
        /// <param name="device">KeyAbstraction of devices captured on this folder</param>
        /// <param name="evtxExtension">Evtx file extension</param>
        /// <param name="filePath">relative path to file</param>
        /// <returns>absolute path to file in case storage</returns>
        public static string GetNonexistentEvtxFileInCaseDataFolder(IDeviceKeyAbstraction device, string evtxExtension, out string filePath)
        {
            return GetNonexistentFileInCaseDataFolder((IProfile)device, "EvtxLog", evtxExtension, out filePath);
        }
    }
}
