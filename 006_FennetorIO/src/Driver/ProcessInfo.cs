/*
 * Turns native process records from a RAM image into managed ProcessInfo objects. __ProcessInfo
 * mirrors the native record so its id, offset and fixed UTF-16 name can be read through a pointer.
 * ProcessInfo copies those values when it is built and measures the process memory by opening and
 * closing a native handle once. Its FileHandle property opens a fresh handle on each access.
 * ProcessMemoryReader pairs such a FileHandle with its RAM image as a VirtualFileStream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO.Driver
{
/// <summary>
/// Pack 8 and the leading vtable pointer line up the managed fields with the native object, so
/// field order and sizes must not change.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
[Serializable]
internal struct __ProcessInfo
{
    private const int MAX_PROCESS_NAME_LENGTH = 255;
    unsafe IntPtr* _vtable;
    internal ulong ProcessId;
    internal long Offset;

    internal unsafe string ProcessName
    {
        get
        {
            // new string(char*) stops at the first null character, so the name ends there within
            // the 255-character buffer.
            fixed (char* szProcessName = &this.processName.FixedElementField)
            {
                return new string(szProcessName);
            }
        }
    }

    /// <summary>
    /// Size reserves 255 UTF-16 characters (510 bytes) though only the first one is declared;
    /// ProcessName reaches the rest through a pointer.
    /// </summary>
    [UnsafeValueType]
    [StructLayout(LayoutKind.Sequential, Size = MAX_PROCESS_NAME_LENGTH * 2, CharSet = CharSet.Unicode)]
    public struct ProcessNameBuffer
    {
        public char FixedElementField;
    }

    ProcessNameBuffer processName;
    ulong dtb;
    IntPtr ramImageInfo_;
}
}

namespace Fennetor.IO.Driver
{
    internal class ProcessMemoryReader : VirtualFileStream
    {
        FileHandle fileHandle;
        DefragmentedRamImageHandle ramImage;

        internal ProcessMemoryReader(DefragmentedRamImageHandle ramHandle, string name, FileHandle fileHandle)
            : base(name, fileHandle)
        {
            this.fileHandle = fileHandle;
            ramImage = ramHandle;
        }

        /// <summary>
        /// Only drops its own references; closing the stream is left to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ramImage = null;
            fileHandle = null;
            base.Dispose(disposing);
        }
    }

    public class ProcessInfo : IDisposable
    {
        [DllImport("FSDriver.dll",
            EntryPoint = "OpenProcessMemory",
            CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern __FileHandle* OpenProcessMemory(__ProcessInfo* processInfo);

        public ulong Id { get; private set; }
        public Int64 Offset { get; private set; }
        public string Name { get; private set; }
        public Int64 Size { get; private set; }

        unsafe __ProcessInfo* nativePtr;

        /// <summary>
        /// Each access opens a new native handle and wraps it in a new FileHandle that the caller
        /// must dispose; it returns null if opening fails.
        /// </summary>
        internal unsafe FileHandle FileHandle
        {
            get
            {
                var handle = OpenProcessMemory(this.nativePtr);
                return handle != null ? new FileHandle(handle) : null;
            }
        }

        internal unsafe ProcessInfo(__ProcessInfo* processInfo)
        {
            this.nativePtr = processInfo;
            Id = this.nativePtr->ProcessId;
            Name = this.nativePtr->ProcessName;
            Offset = this.nativePtr->Offset;
            
            // This handle is used only for the size and is closed here.
            var handle = OpenProcessMemory(processInfo);
            if (handle != null)
            {
                using (new FileHandle(handle))
                {
                    // Size stays 0 when the native open fails.
                    Size = __FileHandle.NativeSize(handle);
                }
            }
        }

        /// <summary>
        /// Only forgets the native record pointer; nothing native is freed here.
        /// </summary>
        public unsafe void Dispose()
        {
            this.nativePtr = null;
        }
    }
}
