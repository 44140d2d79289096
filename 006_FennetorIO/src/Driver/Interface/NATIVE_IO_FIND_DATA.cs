/*
 * Holds one directory entry filled in place by the native iterator that DirectoryHandle reads, so
 * its sequential field order must match the native record.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Fennetor.IO.Driver.Interface
{
    /// <summary>
    /// Declared as a class, so GetNextEntity writes into the caller's object; cFileName is an
    /// inline buffer of MAX_UNICODE_PATH characters.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    [BestFitMapping(false)]
    internal class NATIVE_IO_FIND_DATA
    {
        internal UInt64 nodeAddr;
        
        // Parent Inode Id.
        internal UInt64 parAddr;
        
        // File record allocation flag.
        internal UInt32 allocationFlag;
        
        // File and/or directory name.
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Utils.MAX_UNICODE_PATH)]
        internal string cFileName;
    }
}
