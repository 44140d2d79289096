/*
 * Wraps a directory handle opened through the native driver library. The static open methods look
 * a directory up by path, by address, or by parent address plus folder name, within the file
 * system at the offset and snapshot index of the given FileSystem. A null native result gives null
 * instead of an object. The properties read timestamps, type, addresses and flags straight from
 * the native structure through the pointer, and each returns an empty value once the pointer is
 * null. GetFiles and GetDirectories open a native iterator and stream entries lazily, and Dispose
 * closes the native directory and clears the pointer, so enumeration started after Dispose yields
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Fennetor.IO.Driver.Interface
{
    internal class DirectoryHandle : IDisposable
    {
        #region Native imports
        /// <summary>
        /// Looks up folderName under the entry at parAddr; the wrapper treats a null pointer as
        /// failure.
        /// </summary>
        [DllImport(Utils.DLLName, EntryPoint = "OpenDirectoryByParentAddr",
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe __DirHandle* OpenDirectoryByParentAddrInternal(
            [In] IntPtr imgHandle,
            long fsOffset,
            int snapshotIndex,
            UInt64 parAddr,
            [In, MarshalAs(UnmanagedType.LPWStr)] string folderName
            );

        /// <summary>
        /// Both OpenDirectoryInternal overloads share one managed name but bind to different native
        /// entry points; the type of the last argument (string path or UInt64 address) selects
        /// which one is called.
        /// </summary>
        [DllImport(Utils.DLLName, EntryPoint = "OpenDirectory",
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe __DirHandle* OpenDirectoryInternal(
            [In] IntPtr imgHandle,
            long fsOffset,
            int snapshotIndex,
            [In, MarshalAs(UnmanagedType.LPWStr)] string folderToSearch
            );

        [DllImport(Utils.DLLName, EntryPoint = "OpenDirectoryByAddr",
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe __DirHandle* OpenDirectoryInternal(
            [In] IntPtr imgHandle,
            long fsOffset,
            int snapshotIndex,
            UInt64 addr
            );

        /// <summary>
        /// Releases the structure returned by any of the open calls; only Dispose calls it, and
        /// only with a non-null pointer.
        /// </summary>
        [DllImport(Utils.DLLName,
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void CloseDirectory(__DirHandle* dirHandle);

        #endregion

        #region IO.* wrapper methods
        /// <summary>
        /// isFile selects files (true, from GetFiles) or directories (false, from GetDirectories);
        /// a zero return is treated as failure by GetEntities.
        /// </summary>
        [DllImport(Utils.DLLName,
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe IntPtr OpenFileIterator(__DirHandle* handle, bool isFile);

        /// <summary>
        /// The [In, Out] class argument is filled in place on each call, and GetEntities keeps
        /// reading while the result is greater than zero.
        /// </summary>
        [DllImport(Utils.DLLName,
          CharSet = CharSet.Unicode, SetLastError = true,
          CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetNextEntity(
            IntPtr fileItPtr,
            [In, Out, MarshalAs(UnmanagedType.LPStruct)] NATIVE_IO_FIND_DATA buffer
            );

        /// <summary>
        /// Called from the finally block in GetEntities once enumeration ends.
        /// </summary>
        [DllImport(Utils.DLLName,
          CharSet = CharSet.Unicode, SetLastError = true,
          CallingConvention = CallingConvention.Cdecl)]
        private static extern void CloseFileIterator(IntPtr handle);
        #endregion

        #region class variables
        /// <summary>
        /// Read directly through a native pointer, so the field order, types and sequential layout
        /// must match the library's structure exactly; reordering or resizing a field shifts every
        /// field after it. The ten long fields are Unix-second timestamps that the properties
        /// convert with UnixTimestampToDateTime.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        unsafe struct __DirHandle
        {
            public long lastFileContentModification;
            public long lastFileContentAccessed;
            public long lastFileMetadataStatusChange;
            public long fileCreatedDate;
            public long fileDeletedDate;
            public long fileBackupDate;
            public long mftFileCreateDate;
            public long mftFileContentModification;
            public long mftFileContentAccessed;
            public long mftFileMetadataStatusChange;
            public FileType type;
            public Int32 flags;
            public UInt64 addr;
            public UInt64 parAddr;

            // File system proccessor does not need to convert to/from managed representation
            private IntPtr fsPtr;
            private IntPtr dirPtr;
        }
        /// <summary>
        /// Owned by this instance; null means the handle was closed, and every accessor checks it
        /// before dereferencing.
        /// </summary>
        private unsafe __DirHandle* dirHandle;

        #endregion class variables

        /// <summary>
        /// Private, so instances exist only through the static open methods, which pass only
        /// non-null pointers.
        /// </summary>
        private unsafe DirectoryHandle(__DirHandle* dirHandle)
        {
            this.dirHandle = dirHandle;
        }

        /// <summary>
        /// Clearing the pointer after closing makes a second call do nothing. The class has no
        /// finalizer, so a handle that is never disposed keeps the native directory open.
        /// </summary>
        public unsafe void Dispose()
        {
            if (dirHandle != null)
            {
                CloseDirectory(dirHandle);
                dirHandle = null;
            }
        }

        public unsafe bool IsOpened
        {
            get { return dirHandle != null; }
        }

        /// <summary>
        /// Passes the file system's Offset and SnapshotIndex along with the lookup key, and returns
        /// null rather than a closed handle when the native lookup fails.
        /// </summary>
        public static unsafe DirectoryHandle OpenDirectoryByParentAddr(IntPtr imgHandle, FileSystem fs, UInt64 parAddr, string folderName)
        {
            var dirHandle = OpenDirectoryByParentAddrInternal(imgHandle, fs.Offset, fs.SnapshotIndex, parAddr, folderName);
            return (dirHandle == null) ? null : new DirectoryHandle(dirHandle);
        }

        public static unsafe DirectoryHandle OpenDirectory(IntPtr imgHandle, FileSystem fs, string folderToSearch)
        {
            var dirHandle = OpenDirectoryInternal(imgHandle, fs.Offset, fs.SnapshotIndex, folderToSearch);
            return (dirHandle == null) ? null : new DirectoryHandle(dirHandle);
        }

        public static unsafe DirectoryHandle OpenDirectory(IntPtr imgHandle, FileSystem fs, UInt64 addr)
        {
            var dirHandle = OpenDirectoryInternal(imgHandle, fs.Offset, fs.SnapshotIndex, addr);
            return (dirHandle == null) ? null : new DirectoryHandle(dirHandle);
        }

        /// <summary>
        /// Returns Utils.EmptyAttrTime when the handle is closed, and UnixTimestampToDateTime also
        /// returns it for out-of-range seconds, so callers cannot tell those two cases apart. The
        /// other timestamp properties follow the same pattern.
        /// </summary>
        public unsafe DateTime LastFileContentModification
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->lastFileContentModification);
            }
        }

        public unsafe DateTime LastFileContentAccessed
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->lastFileContentAccessed);
            }
        }

        public unsafe DateTime LastFileMetadataStatusChange
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->lastFileMetadataStatusChange);
            }
        }

        public unsafe DateTime FileCreatedDate
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->fileCreatedDate);
            }
        }

        public unsafe DateTime FileDeletedDate
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->fileDeletedDate);
            }
        }

        public unsafe DateTime FileBackupDate
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->fileBackupDate);
            }
        }

        /// <summary>
        /// The Mft* properties read the second set of four timestamps kept in the native structure.
        /// </summary>
        public unsafe DateTime MftFileCreateDate
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->mftFileCreateDate);
            }
        }

        public unsafe DateTime MftFileContentModification
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->mftFileContentModification);
            }
        }

        public unsafe DateTime MftFileContentAccessed
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->mftFileContentAccessed);
            }
        }

        public unsafe DateTime MftFileMetadataStatusChange
        {
            get
            {
                if (dirHandle == null)
                {
                    return Utils.EmptyAttrTime;
                }

                return Utils.UnixTimestampToDateTime(
                    dirHandle->mftFileMetadataStatusChange);
            }
        }

        /// <summary>
        /// Undefined stands in for a closed handle.
        /// </summary>
        internal unsafe FileType FileType
        {
            get 
            {
                if (dirHandle == null)
                {
                    return FileType.Undefined;
                }

                return dirHandle->type; 
            }
        }

        /// <summary>
        /// 0 is returned when closed, so an INode of 0 cannot be told apart from a closed handle.
        /// </summary>
        internal unsafe UInt64 INode
        {
            get
            {
                if (dirHandle == null)
                {
                    return 0;
                }

                return dirHandle->addr;
            }
        }

        internal unsafe UInt64 ParentINode
        {
            get
            {
                if (dirHandle == null)
                {
                    return 0;
                }

                return dirHandle->parAddr;
            }
        }

        /// <summary>
        /// The cast reinterprets the signed native flags; in the default unchecked context -1
        /// becomes 4294967295.
        /// </summary>
        internal unsafe UInt32 AllocationFlag
        {
            get
            {
                if (dirHandle == null)
                {
                    return 0;
                }

                return (UInt32)dirHandle->flags;
            }
        }

        /// <summary>
        /// Only the SymbolicLink file type counts here.
        /// </summary>
        public unsafe bool IsReparsePoint()
        {
            return dirHandle != null && (FileType == FileType.SymbolicLink);
        }

        /// <summary>
        /// Callers check IsOpened first, because the pointer is passed to native code as is.
        /// </summary>
        private unsafe IntPtr FileIteratorInstance(bool isFile)
        {
            return OpenFileIterator(dirHandle, isFile);
        } 
        
        /// <summary>
        /// Iterator method: nothing runs until the first MoveNext. The finally block runs when the
        /// loop ends, when a foreach exits early, or when an exception is thrown, so the native
        /// iterator is released in each of these cases.
        /// </summary>
        private IEnumerable<NATIVE_IO_FIND_DATA> GetEntities(bool isFile)
        {
            if (!IsOpened)
            {
                yield break;
            }

            IntPtr fileItPtr = IntPtr.Zero;
            try
            {
                fileItPtr = FileIteratorInstance(isFile);
                if (fileItPtr == IntPtr.Zero)
                {
                    yield break;
                }

                var buffer = new NATIVE_IO_FIND_DATA();
                // One buffer object is reused, so every yielded item is the same instance and is
                // overwritten by the next call. Calling ToList on three entries gives three
                // references to one object that holds the last entry, so callers must copy the
                // fields they need before advancing.
                while (GetNextEntity(fileItPtr, buffer) > 0)
                {
                    yield return buffer;
                }

                // final clean
                buffer = null;
            }
            finally
            {
                CloseIteratorHandle(fileItPtr);
            }
        }
        
        private void CloseIteratorHandle(IntPtr fileItPtr)
        {
            CloseFileIterator(fileItPtr);
        }

        /// <summary>
        /// Lazy: the native iterator is opened only when the result is enumerated.
        /// </summary>
        public IEnumerable<NATIVE_IO_FIND_DATA> GetFiles()
        {
           return GetEntities(true);
        }

        public IEnumerable<NATIVE_IO_FIND_DATA> GetDirectories()
        {
            return GetEntities(false);
        }
    }
}
