/*
 * CommonDirectoryInfo exposes a folder on the local file system through the package's
 * DirectoryInfo base by wrapping a System.IO.DirectoryInfo, which answers existence, name,
 * attributes, timestamps, parent and deletion. Listing goes through GetChildren, which on Win32NT
 * walks entries with FindFirstFile/FindNextFile under a FileSystemRedirector and elsewhere falls
 * back to GetChildrenManaged; both yield full paths paired with each entry's position inside its
 * own folder. GetDirectories and GetFiles turn that position into a NativeAddress of position plus
 * one, and child folders also get this folder's NativeAddress as their parent address. Read access
 * is probed by enumerating files and subfolders, and any failure is reported as no access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Fennetor.IO.Driver.Interface;
using Microsoft.Win32.SafeHandles;

namespace Fennetor.IO {
    public sealed class CommonDirectoryInfo : DirectoryInfo {
        #region Native declarations

        private const int ERROR_FILE_NOT_FOUND = 0x2;
        private const int ERROR_PATH_NOT_FOUND = 0x3;
        private const int ERROR_TOO_MANY_OPEN_FILES = 0x4;
        /// <summary>
        /// Access denied is the one search error that GetChildren turns into an exception; any
        /// other failure ends that folder's listing with nothing yielded.
        /// </summary>
        private const int ERROR_ACCESS_DENIED = 0x5;

        /// <summary>
        /// Owns a native search handle so FindClose runs when the handle is disposed or finalized;
        /// zero and -1 count as invalid, and -1 is what FindFirstFile returns when a search cannot
        /// start.
        /// </summary>
        private sealed class SafeFindHandle : SafeHandleZeroOrMinusOneIsInvalid {
            [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
            internal SafeFindHandle() : base(true) { }

            /// <summary>
            /// The result of FindClose is passed back as the release result, so false reports that
            /// the handle could not be closed.
            /// </summary>
            protected override bool ReleaseHandle() {
                return FindClose(handle);
            }
        }

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the failure code, and CharSet.Auto
        /// selects the Unicode entry point on NT; the first matching entry is written into the
        /// passed WIN32_FIND_DATA.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern SafeFindHandle FindFirstFile(string fileName, [In, Out] WIN32_FIND_DATA data);

        /// <summary>
        /// Overwrites the same WIN32_FIND_DATA with the next entry and returns false once no
        /// entries remain or the call fails, which ends the do-while in GetChildren.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool FindNextFile(SafeFindHandle hndFindFile, [In, Out, MarshalAs(UnmanagedType.LPStruct)] WIN32_FIND_DATA lpFindFileData);

        /// <summary>
        /// The reliability contract allows this call from SafeFindHandle.ReleaseHandle, which can
        /// run inside a constrained execution region.
        /// </summary>
        [DllImport("kernel32.dll")]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        private static extern bool FindClose([In, Out] IntPtr handle);

        /// <summary>
        /// Declared as a class, so it is marshalled by reference without ref; the fields follow the
        /// native layout in order, each FILETIME split into low and high halves, with fixed buffers
        /// of 260 characters for the name and 14 for the short name.
        /// </summary>
        [BestFitMapping(false)]
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class WIN32_FIND_DATA {
            internal FileAttributes dwFileAttributes;
            internal int ftCreationTime_dwLowDateTime;
            internal int ftCreationTime_dwHighDateTime;
            internal int ftLastAccessTime_dwLowDateTime;
            internal int ftLastAccessTime_dwHighDateTime;
            internal int ftLastWriteTime_dwLowDateTime;
            internal int ftLastWriteTime_dwHighDateTime;
            internal int nFileSizeHigh;
            internal int nFileSizeLow;
            internal int dwReserved0;
            internal int dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal String cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            internal String cAlternateFileName;
        }

        #endregion Native declarations

        /// <summary>
        /// Wrapped framework object behind Exists, Name, Attributes, timestamps, Parent and Delete;
        /// Dispose clears it, so those members must not be used afterwards.
        /// </summary>
        private System.IO.DirectoryInfo folder = null;
        /// <summary>
        /// Both addresses stay 0 unless GetDirectories sets them on a child it creates, so a folder
        /// built directly by a constructor reports 0 for each.
        /// </summary>
        private UInt64 parentIndex = 0;
        private UInt64 index = 0;

        /// <summary>
        /// FullPath is resolved while a FileSystemRedirector is active, and a framework IOException
        /// is rethrown wrapped in the package's IOException.
        /// </summary>
        public CommonDirectoryInfo(string fullpath)
            : base(fullpath) {
            try {
                using (new FileSystemRedirector(fullpath)) {
                    folder = new System.IO.DirectoryInfo(FullPath);
                }
            } catch (System.IO.IOException e) {
                throw new Fennetor.IO.IOException(e);
            }
        }

        /// <summary>
        /// Reuses an already resolved framework object, so no redirector is set up here.
        /// </summary>
        internal CommonDirectoryInfo(System.IO.DirectoryInfo folder)
            : base(folder.FullName) {
            this.folder = folder;
        }

        public override UInt64 NativeParentAddress {
            get { return parentIndex; }
        }

        public override UInt64 NativeAddress {
            get { return index; }
        }

        public override Boolean IsDeleted {
            get { return false; }
        }

        /// <summary>
        /// Reads the attributes of the wrapped folder, which requires it to be set.
        /// </summary>
        public override Boolean IsReparsePoint() {
            return (folder.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;
        }

        public override Boolean Exists {
            get { return folder.Exists; }
        }

        public override string Name {
            get { return folder.Name; }
        }

        /// <summary>
        /// For a recursive search the native pattern becomes "*" so non-matching subfolders are
        /// still listed and descended into; the real pattern is applied afterwards by the
        /// FileMatcher in GetChildren. Example: "*.txt" with AllDirectories searches "path\*",
        /// recurses into "docs" and yields only "a.txt".
        /// </summary>
        private static string EvaluateNativePattern(string pattern, SearchOption option) {
            // pattern is not supported on some media (FAT12/16, EXT2/3 and so on)
            return option == SearchOption.AllDirectories ? "*" : pattern;
        }

        /// <summary>
        /// A lazy iterator: nothing runs until it is enumerated, and the redirector and search
        /// handle stay open while the caller holds the enumerator, one of each per nested level
        /// during recursion.
        /// </summary>
        private static IEnumerable<Tuple<String, UInt32>> GetChildren(string path, string pattern, SearchOption option, bool foldersOnly) {
            // Do not process system folders
            if (Utils.IsInternalDirectory(path))
                yield break;

            // kernel32 is not there off Windows: list the folder with the framework instead.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) {
                foreach (var child in GetChildrenManaged(path, pattern, option, foldersOnly))
                    yield return child;
                yield break;
            }

            // WIN32_FIND_DATA is a very big structure, allocate it once per pattern, dont
            // reallocate for each file.
            WIN32_FIND_DATA wfd = new WIN32_FIND_DATA();
            // The redirector is created first so FindFirstFile and every later FindNextFile run
            // under it.
            using(new FileSystemRedirector(path))
            using (var handle = FindFirstFile(Path.Combine(path, EvaluateNativePattern(pattern, option)), wfd)) {
                // Because this is an iterator, the access-denied exception surfaces on the first
                // MoveNext rather than at the call.
                if (handle.IsInvalid) {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno == CommonDirectoryInfo.ERROR_ACCESS_DENIED)
                        throw new UnauthorizedAccessException(String.Format("Access to the folder {0}\\{1} denied", path, pattern));

                    yield break; // assume we do not have access to this media
                }

                // even in (foldersOnly == true) case, we will dig into subder to check for matching subfolder(s)
                // that are not available in search results if pattern == "*"
                UInt32 currentIndexBase = 0;
                // For TopDirectoryOnly the native pattern already filtered the entries, so fmp
                // stays null and every entry counts as matched.
                var fmp = (option == SearchOption.AllDirectories ? Utils.FileMatcher.Create(pattern) : null);
                do {
                    // In a do-while, continue jumps to the while condition, so FindNextFile still
                    // advances, but skipped reparse points take no index.
                    if ((wfd.dwFileAttributes & FileAttributes.ReparsePoint) != 0)
                        continue;

                    // Newline characters are stripped from the native name before it is matched
                    // and combined into a path.
                    string fileName = wfd.cFileName.Trim('\n', '\r');
                    string childName = Path.Combine(path, fileName);
                    bool matched = fmp == null || fmp.IsMatch(fileName);

                    // "." and ".." also leave through continue before the index grows, so for a
                    // listing ".", "..", "a", "b" the entry "a" gets 0 and "b" gets 1.
                    if (((int)wfd.dwFileAttributes & (int)FileAttributes.Directory) != 0) {
                        // skip "." and ".." 
                        if (fileName.Equals(".", StringComparison.InvariantCultureIgnoreCase) ||
                            fileName.Equals("..", StringComparison.InvariantCultureIgnoreCase)) {
                            continue;
                        }

                        // A folder that fails the pattern is not yielded, but in a recursive
                        // search it is still descended into below.
                        if (foldersOnly && matched) {
                            yield return new Tuple<String, UInt32>(childName, currentIndexBase);
                        }

                        // Unfortunately this is HORRIBLY SLOW! We have to recursively
                        // check to see if any files exist in any of the subfolders withinside
                        // the subfolder. OUCH
                        if (option == SearchOption.AllDirectories) {
                            // Results from the recursion carry indexes counted inside the
                            // subfolder, not inside this folder.
                            foreach (var result in GetChildren(childName, pattern, option, foldersOnly)) {
                                yield return result;
                            }
                        }
                    } else if (!foldersOnly && matched) {
                        yield return new Tuple<String, UInt32>(childName, currentIndexBase);
                    }

                    // WARNING! CREEPY!
                    // We have to keep track of the index within the folder. Because native search API do not list folder contents
                    // It is impossible to keep track of the items inside the folder
                    ++currentIndexBase;
                } while (FindNextFile(handle, wfd));
            }
        }

        /// <summary>
        /// Same listing as GetChildren through System.IO: reparse points are skipped and take no
        /// index, and the pattern is matched here for both search options.
        /// </summary>
        private static IEnumerable<Tuple<String, UInt32>> GetChildrenManaged(string path, string pattern, SearchOption option, bool foldersOnly) {
            // Stays null when the framework reports an IOException, which ends the listing
            // quietly, as the native path does on errors other than access denied.
            IList<FileSystemInfo> entries = null;
            try {
                // GetFileSystemInfos reads the whole folder at once and returns no "." or ".."
                // entries, so no check for them is needed here.
                entries = new System.IO.DirectoryInfo(path).GetFileSystemInfos();
            } catch (UnauthorizedAccessException) {
                // Rethrown with the same message the native path uses, so callers see one kind of
                // access failure on every platform.
                throw new UnauthorizedAccessException(String.Format("Access to the folder {0}\\{1} denied", path, pattern));
            } catch (System.IO.IOException) {
                // assume we do not have access to this media
            }
            if (entries == null)
                yield break;

            UInt32 currentIndexBase = 0;
            // Unlike the native path, no pattern was applied to the listing, so the matcher is
            // needed for both search options.
            var fmp = Utils.FileMatcher.Create(pattern);
            foreach (var entry in entries) {
                if ((entry.Attributes & FileAttributes.ReparsePoint) != 0)
                    continue;

                string childName = Path.Combine(path, entry.Name);
                bool matched = fmp.IsMatch(entry.Name);
                if ((entry.Attributes & FileAttributes.Directory) != 0) {
                    if (foldersOnly && matched)
                        yield return new Tuple<String, UInt32>(childName, currentIndexBase);
                    if (option == SearchOption.AllDirectories) {
                        foreach (var result in GetChildrenManaged(childName, pattern, option, foldersOnly))
                            yield return result;
                    }
                } else if (!foldersOnly && matched) {
                    yield return new Tuple<String, UInt32>(childName, currentIndexBase);
                }
                // The index grows for every non-reparse entry, matched or not, as in the native
                // loop.
                ++currentIndexBase;
            }
        }

        /// <summary>
        /// Each yielded path must be longer than FullName, since a child path includes its parent;
        /// otherwise the package's IOException stops the enumeration.
        /// </summary>
        private IEnumerable<Tuple<String, UInt32>> GetDirectoryNamesWithIndex(string pattern, SearchOption searchOption) {
            foreach (Tuple<String, UInt32> dirRecord in GetChildren(FullName, pattern, searchOption, true)) {
                if (dirRecord.Item1.Length <= FullName.Length) {
                    throw new IOException(string.Format("Invalid folder {0} skipped", FullName.Length));
                }
                yield return dirRecord;
            }
        }

        /// <summary>
        /// Keeps only the path from each record and drops the index.
        /// </summary>
        public override IEnumerable<String> GetDirectoryNames(string pattern, SearchOption searchOption) {
            foreach (Tuple<String, UInt32> dirRecord in GetDirectoryNamesWithIndex(pattern, searchOption)) {
                yield return dirRecord.Item1;
            }
        }

        /// <summary>
        /// Create may return a type other than CommonDirectoryInfo; only CommonDirectoryInfo
        /// results receive the addresses, and every result is yielded either way.
        /// </summary>
        public override IEnumerable<DirectoryInfo> GetDirectories(string pattern, SearchOption searchOption) {
            foreach (Tuple<String, UInt32> dirRecord in GetDirectoryNamesWithIndex(pattern, searchOption)) {
                DirectoryInfo res = Create(dirRecord.Item1, DeepReadAccessCheckRequired);
                var dir = res as CommonDirectoryInfo;
                if (dir != null) {
                    // Example: a folder found at index 0 gets NativeAddress 1, and its parentIndex
                    // is this folder's NativeAddress, which is 0 unless this folder itself came
                    // from GetDirectories.
                    dir.index = dirRecord.Item2 + 1; // WARNING! make sure to skip "." folder. YES, CREEPY!

                    // WARNING! CREEPY! Store the parent folder along the folder to allow fast metadata resolution
                    dir.parentIndex = NativeAddress;
                }

                yield return res;
            }
        }

        /// <summary>
        /// With foldersOnly false only files are yielded, although a recursive search still
        /// descends into every subfolder.
        /// </summary>
        private IEnumerable<Tuple<String, UInt32>> GetFileNamesWithIndex(string pattern, SearchOption searchOption) {
            return GetChildren(FullName, pattern, searchOption, false);
        }

        public override IEnumerable<String> GetFileNames(string pattern, SearchOption searchOption) {
            foreach (Tuple<String, UInt32> fileRecord in GetFileNamesWithIndex(pattern, searchOption)) {
                yield return fileRecord.Item1;
            }
        }

        public override IEnumerable<FileInfo> GetFiles(string pattern, SearchOption searchOption) {
            foreach (Tuple<String, UInt32> fileRecord in GetFileNamesWithIndex(pattern, searchOption)) {
                // A null from FileInfo.Create is dropped, so this sequence can be shorter than
                // GetFileNames for the same arguments.
                FileInfo res = FileInfo.Create(fileRecord.Item1);
                if (res != null) {
                    res.NativeAddress = fileRecord.Item2 + 1; // WARNING! make sure to skip "." folder. YES, CREEPY!
                    yield return res;
                }
            }
        }

        /// <summary>
        /// Null at a root folder; otherwise the framework parent is passed to DirectoryInfo.Create.
        /// </summary>
        public override DirectoryInfo Parent {
            get {
                if (folder.Parent == null)
                    return null;
                return DirectoryInfo.Create(folder.Parent);
            }
        }

        /// <summary>
        /// Calls the framework Delete without its recursive flag, which throws an IOException when
        /// the folder is not empty.
        /// </summary>
        public override void Delete() {
            folder.Delete();
        }

        /// <summary>
        /// Only the reference is cleared; no handle is held between calls, since each search handle
        /// is closed when its enumeration ends.
        /// </summary>
        public override void Dispose() {
            folder = null;
        }

        /// <summary>
        /// With the default true the check passes as soon as one file is listed, and also when the
        /// folder has no files, without looking at subfolders; with false every file must grant
        /// read access and every subfolder must pass the same full check recursively. Any exception
        /// gives false.
        /// </summary>
        internal override Boolean DeepReadAccessCheck(Boolean checkOnlyFirstFile = true) {
            // this is a virtual object - does not make directory readable if access is not granted
            try {
                // If it does not exists - does not have access
                if (!Exists)
                    return false;

                // if files could not be enumerated - does not have access
                foreach (string fileName in GetFileNames()) {
                    if (checkOnlyFirstFile)
                        return true;

                    using (var file = new CommonFileInfo(fileName))
                        if (!file.ReadAccessGranted)
                            return false;
                }

                // if subdirectories could not be enumerated - does not have access
                if (checkOnlyFirstFile)
                    return true;

                foreach (string folderName in GetDirectoryNames()) {
                    using (var folder = new CommonDirectoryInfo(folderName))
                        if (!folder.DeepReadAccessCheck(false))
                            return false;
                    // Well, we could go forever but it is just a waste of precious time
                }
            } catch (Exception e) {
                Configuration.Logger.Trace("READ access validation failed for the directory {0}. Error: {1}", FullPath, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the default quick check, so an existing folder usually counts as readable as soon
        /// as its file listing yields one entry or finishes empty.
        /// </summary>
        public override bool ReadAccessGranted {
            get {
                try {
                    return DeepReadAccessCheck();
                } catch (UnauthorizedAccessException e) {
                    Configuration.Logger.Trace("READ access validation failed for the directory {0} due to the access violation: {1}", FullPath, e);
                    return false;
                } catch (Exception e) {
                    Configuration.Logger.Trace("READ access validation failed for the directory {0} due to the error: {1}", FullPath, e);
                    return false;
                }
            }
        }

        public override DateTime CreationTimeUtc {
            get { return folder.CreationTimeUtc; }
        }

        public override DateTime LastAccessTimeUtc {
            get { return folder.LastAccessTimeUtc; }
        }

        public override DateTime LastWriteTimeUtc {
            get { return folder.LastWriteTimeUtc; }
        }

        /// <summary>
        /// Times the wrapped framework object does not provide all return Utils.EmptyAttrTime.
        /// </summary>
        public override DateTime LastFileMetadataStatusChangeUtc {
            get { return Utils.EmptyAttrTime; }
        }

        public override DateTime MftCreationTimeUtc {
            get { return Utils.EmptyAttrTime; }
        }

        public override DateTime MftLastWriteTimeUtc {
            get { return Utils.EmptyAttrTime; }
        }

        public override DateTime MftLastAccessTimeUtc {
            get { return Utils.EmptyAttrTime; }
        }

        public override DateTime MftLastFileMetadataStatusChangeUtc {
            get { return Utils.EmptyAttrTime; }
        }

        public override DateTime DeletionTimeUtc {
            get { return Utils.EmptyAttrTime; }
        }

        public override DateTime BackupTimeUtc {
            get { return Utils.EmptyAttrTime; }
        }
    }
}
