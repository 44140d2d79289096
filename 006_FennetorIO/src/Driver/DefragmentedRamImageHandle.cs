/*
 * Opens a RAM image through the native FSDriver library and lists its processes. It presents their
 * memory regions as one seekable byte stream, laid end to end in listing order. OpenProcesses
 * opens the native image, and CreateRamImageObj builds the process list with the native first/next
 * enumeration. The constructor opens one memory reader per process and records where each region
 * starts in the joined stream. Read, Seek and Position share a cursor made of a process index and
 * an offset inside that region, so a Read resumes wherever the last Seek or Read left it. Dispose
 * releases readers and processes before closing the native image handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Fennetor.IO.Driver;
using Fennetor.IO.Driver.Interface;

namespace Fennetor.IO.Driver
{
    using DiskHandle = Fennetor.IO.Driver.Interface.DiskHandle;

    internal sealed class DefragmentedRamImageHandle : RamImageHandle
    {
        /// <summary>
        /// Enumeration cursor filled by native code: the same instance goes by ref to
        /// GetFirstProcess, then to each GetNextProcess, and finally to GetProcessClose.
        /// </summary>
        struct ProcessFindData
        {
            IntPtr processList;
        }

        /// <summary>
        /// P/Invoke entry points into FSDriver.dll, all using the cdecl calling convention and
        /// Unicode strings.
        /// </summary>
        static class __LiveRamFactory
        {
            const string dllName = @"FSDriver.dll";

            [DllImport("FSDriver.dll", EntryPoint = "OpenRamImage", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr OpenRamImage([MarshalAs(UnmanagedType.LPWStr), In] string filepath, [MarshalAs(UnmanagedType.LPWStr), In] string pageFilepath, IntPtr diskHandle, bool isKernelSpaceEnabled);

            /// <summary>
            /// Opens the image from a given OS image type and a list of process addresses, in place
            /// of the page file path taken by the other overload; procCount is the number of
            /// entries in procAddrs.
            /// </summary>
            [DllImport("FSDriver.dll", EntryPoint = "OpenRamImageByAddrs", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr OpenRamImage([MarshalAs(UnmanagedType.LPWStr), In] string filepath, OsRamImgTypeEnum memType, IntPtr diskHandle, [MarshalAs(UnmanagedType.LPArray), In] long[] procAddrs, int procCount, bool isKernelSpaceEnabled);

            
            [DllImport("FSDriver.dll", EntryPoint = "CloseRamImage", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            internal static extern void CloseRamImage(IntPtr imageInfo);

            /// <summary>
            /// Returns a pointer to a native process record, or null when there is none; the
            /// pointer is kept inside the ProcessInfo built from it.
            /// </summary>
            [DllImport("FSDriver.dll", EntryPoint = "GetFirstProcess", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            unsafe internal static extern __ProcessInfo* GetFirstProcess([In] IntPtr ramImageHandle, ref ProcessFindData findData);

            /// <summary>
            /// A null result marks the end of the enumeration.
            /// </summary>
            [DllImport("FSDriver.dll", EntryPoint = "GetNextProcess", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            unsafe internal static extern __ProcessInfo* GetNextProcess([In] IntPtr ramImageHandle, ref ProcessFindData findData);

            [DllImport("FSDriver.dll", EntryPoint = "GetProcessClose", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            internal static extern void GetProcessClose([In, Out] ref ProcessFindData findData);

            [DllImport("FSDriver.dll", EntryPoint = "GetRamImageType", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
            internal static extern OsRamImgTypeEnum GetRamImageType([In] IntPtr ramImageHandle);
        }

        /// <summary>
        /// Native image handle; it is IntPtr.Zero once Dispose has closed it.
        /// </summary>
        IntPtr ramImageHandle;
        IList<ProcessInfo> processes;
        /// <summary>
        /// One memory reader per entry of processes, at the same index.
        /// </summary>
        IList<FileHandle> procHandles;
        private long size;
        /// <summary>
        /// Cursor for Read and Seek: an index into processes plus an offset inside that region. An
        /// index equal to processes.Count means the end of the stream was passed.
        /// </summary>
        int currentProcessIndex;
        long currentProcessOffset;
        OsRamImgTypeEnum ramImageType;
        /// <summary>
        /// One (start, length) pair per process, in the same order as procHandles, where each start
        /// is the previous start plus its length. Sizes 100, 50 and 200 give (0,100), (100,50) and
        /// (150,200), and a total size of 350.
        /// </summary>
        readonly IList<Tuple<long, long>> memoryMap = new List<Tuple<long, long>>();

        DefragmentedRamImageHandle(IntPtr imageHandle, IList<ProcessInfo> processes)
        {
            this.ramImageHandle = imageHandle;
            this.processes = processes;
            // The image type is asked from the native handle once and cached for RamImageType.
            this.ramImageType = __LiveRamFactory.GetRamImageType(this.ramImageHandle);
            this.procHandles = new List<FileHandle>();
            foreach (var process in processes)
            {
                // FileHandle opens a new native memory handle on each access, so it is read once
                // here and that one reader serves both the size and later reads.
                var reader = process.FileHandle;
                // Null on the first pass, which makes the first region start at 0.
                var lastMap = memoryMap.LastOrDefault();
                var sz = reader.Size;
                this.procHandles.Add(reader);
                this.memoryMap.Add(new Tuple<long, long>(lastMap == null ? 0 : lastMap.Item1 + lastMap.Item2, sz));
                this.size += sz;
            }
        }

        static DefragmentedRamImageHandle CreateRamImageObj(IntPtr ramHandle)
        {
            var processes = CreateProcessList(ramHandle);
            // No handle object is built when the enumeration yields no processes.
            return (processes == null || !processes.Any()) ? null : new DefragmentedRamImageHandle(ramHandle, processes);
        }

        internal static DefragmentedRamImageHandle OpenProcesses(string memImagePath, string pageFilePath, DiskHandle diskHandle, bool isKernelSpaceEnabled)
        {
            // A null DiskHandle is passed to native code as IntPtr.Zero.
            var ramHandle = __LiveRamFactory.OpenRamImage(memImagePath, pageFilePath, diskHandle != null ? diskHandle.diskHandle : IntPtr.Zero, isKernelSpaceEnabled);
            return ramHandle == IntPtr.Zero ? null : CreateRamImageObj(ramHandle);
        }

        internal static DefragmentedRamImageHandle OpenProcesses(string memImagePath, OsRamImgTypeEnum memType, DiskHandle diskHandle, IList<Int64> procAddrs, bool isKernelSpaceEnabled)
        {
            // An empty or null address list returns null without calling native code.
            if (procAddrs == null || procAddrs.Count == 0)
            {
                return null;
            }
            // The list is copied into an array because the native call takes a plain array and its
            // length.
            var procAddrsArray = procAddrs.ToArray();
            var ramHandle = __LiveRamFactory.OpenRamImage(memImagePath, memType, diskHandle != null ? diskHandle.diskHandle : IntPtr.Zero, procAddrsArray, procAddrsArray.Length, isKernelSpaceEnabled);
            
            return ramHandle == IntPtr.Zero ? null : CreateRamImageObj(ramHandle);
        }

        unsafe static IList<ProcessInfo> CreateProcessList(IntPtr imageHandle)
        {
            ProcessFindData procFindData = new ProcessFindData();
            var retList = new List<ProcessInfo>();

            try
            {
                var processMemoryHandle = __LiveRamFactory.GetFirstProcess(imageHandle, ref procFindData);
                if (processMemoryHandle == null)
                {
                    return retList;
                }
                // The first record comes from GetFirstProcess; the loop then asks GetNextProcess
                // until it returns null.
                retList.Add(CreateProcess(processMemoryHandle));

                while (processMemoryHandle != null)
                {

                    processMemoryHandle = __LiveRamFactory.GetNextProcess(imageHandle, ref procFindData);
                    if (processMemoryHandle == null)
                    {
                        break;
                    }
                    retList.Add(CreateProcess(processMemoryHandle));
                }
            }
            finally
            {
                // Runs on every exit path, including the early return and a throw from
                // CreateProcess, so the native enumeration cursor is released.
                __LiveRamFactory.GetProcessClose(ref procFindData);
            }
            return retList;
        }

        unsafe static ProcessInfo CreateProcess(__ProcessInfo* processMemoryHandle)
        {
            return new ProcessInfo(processMemoryHandle);
        }

        /// <summary>
        /// Teardown order is readers first, then process objects, then the native image.
        /// </summary>
        public override void Dispose()
        {
            foreach (var processReader in this.procHandles)
            {
                using (processReader)
                {
                    // ResetFileHandle clears the native pointer first, so the disposal done by
                    // using finds it null and does not call CloseFile on it.
                    processReader.ResetFileHandle();
                }
            }
            this.procHandles.Clear();
            
            foreach (var process in processes)
            {
                // ProcessInfo.Dispose only drops its native record pointer; the empty block exists
                // just to trigger that call.
                using (process)
                {
                    
                }
            }
            this.processes.Clear();

            // Zeroing the handle makes a second Dispose skip CloseRamImage.
            if (ramImageHandle != IntPtr.Zero)
            {
                __LiveRamFactory.CloseRamImage(ramImageHandle);
                ramImageHandle = IntPtr.Zero;
            }
        }

        private FileHandle GetReaderByIndex(int idx)
        {
            return this.procHandles[this.currentProcessIndex];
        }

        /// <summary>
        /// Fills buffer from index 0 with up to count bytes, crossing into following regions as
        /// needed. Returns -1 when the cursor is already past the last region; otherwise it returns
        /// the bytes copied, which can be fewer than count or 0.
        /// </summary>
        public override int Read(byte[] buffer, int count)
        {
            if (currentProcessIndex >= this.processes.Count)
            {
                return -1;
            }

            int bytesLeft = count;

            while (bytesLeft > 0 && currentProcessIndex < this.processes.Count)
            {
                // The process reader is put at this handle's offset first, as Seek and the move to
                // the next region change only the offset kept here.
                GetReaderByIndex(currentProcessIndex).Seek(currentProcessOffset);
                // count - bytesLeft is where this chunk lands in buffer, right after the bytes
                // copied from earlier regions.
                int read = GetReaderByIndex(currentProcessIndex).Read(buffer, count - bytesLeft, bytesLeft);
                // A read of 0 before the region ends stops reading, so Read returns what it has.
                if (read == 0 && currentProcessOffset < memoryMap[currentProcessIndex].Item2)
                {
                    break;
                }
                currentProcessOffset += read;
                // Trace with regions (0,100),(100,50): at offset 90, suppose the reader returns
                // the 10 bytes left in region 0. The offset reaches 100, so the cursor moves to
                // region 1 at offset 0 and the next pass reads the rest from there.
                if (currentProcessOffset >= memoryMap[currentProcessIndex].Item2)
                {
                    currentProcessOffset = 0;
                    ++currentProcessIndex;
                }
                bytesLeft -= read;
            }
            return count - bytesLeft;
        }

        /// <summary>
        /// Returns newOffset on success. It returns -1 for a negative offset, an offset at or past
        /// size, or an empty process list, and leaves the cursor unchanged on failure.
        /// </summary>
        public override long Seek(long newOffset)
        {
            if (newOffset < 0)
            {
                return -1;
            }

            if (newOffset >= size)
            {
                return -1;
            }

            if (!this.processes.Any())
            {
                return -1;
            }
            int idx = 0;

            // Linear search for the region that holds newOffset. With regions (0,100),(100,50), an
            // offset of 120 sets the index to 1 and the inner offset to 20; a zero-length region
            // never matches.
            foreach (var processMemoryBounds in memoryMap)
            {
                if (processMemoryBounds.Item1 <= newOffset && newOffset < processMemoryBounds.Item1 + processMemoryBounds.Item2)
                {
                    currentProcessIndex = idx;
                    currentProcessOffset = newOffset - processMemoryBounds.Item1;
                    return newOffset;
                }
                ++idx;
            }
            return -1;
        }

        /// <summary>
        /// Offset of the cursor in the joined stream, or -1 when there are no processes or the
        /// cursor has run past the last region.
        /// </summary>
        public override long Position
        {
            get 
            {
                if (!this.processes.Any())
                {
                    return -1;
                }

                if (currentProcessIndex >= this.processes.Count || currentProcessIndex < 0)
                {
                    return -1;
                }

                return memoryMap[currentProcessIndex].Item1 + currentProcessOffset;
            }
        }

        /// <summary>
        /// True only while the native image is open and at least one process was listed.
        /// </summary>
        public override bool Open()
        {
            return this.ramImageHandle != IntPtr.Zero && this.processes.Any();
        }

        public override long Size()
        {
            return size;
        }

        public override uint FrameSize
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the live list, which Dispose empties.
        /// </summary>
        public override IList<ProcessInfo> Processes
        {
            get { return this.processes; }
        }

        public override OsRamImgTypeEnum RamImageType
        {
            get { return ramImageType; }
        }
    }
}
