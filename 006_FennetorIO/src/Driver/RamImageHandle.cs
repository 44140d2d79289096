/*
 * Abstract base for readable RAM images, with static factories that choose the implementation. The
 * general factory tries a process-aware DefragmentedRamImageHandle first and falls back to a
 * SolidRamImageHandle over the raw file. Paths inside a disk image are first resolved to their
 * DiskHandle through DiskImageStorage, and OpenProcessMemory then serves one process's memory from
 * an image opened by a defragmented reader.
 */
using System;
using System.Collections.Generic;

using Fennetor.IO.Driver.Interface;


namespace Fennetor.IO.Driver
{
	public abstract class RamImageHandle : IDataSource, IDisposable, IRamImage
	{
		public static RamImageHandle Open(string memImagePath, ref DeviceType memType)
		{
			// Only DeviceType.RAM requests are handled; on success memType is replaced with the
			// type derived from the detected RAM image kind.
			if (string.IsNullOrEmpty(memImagePath)) {
				return null;
			}
			if (memType != DeviceType.RAM) {
				return null;
			}
			DiskHandle diskHandle = null;
			if (Utils.IsPathVirtual(memImagePath))
			{
				Tuple<FileSystem, DiskHandle> diskImage = DiskImageStorage.GetDiskImage(memImagePath);
				if (diskImage == null) {
					return null;
				}
				diskHandle = diskImage.Item2;
			}
			// Opened with an empty page file path and kernel space disabled.
			RamImageHandle memImage = RamImageHandle.Open(memImagePath, string.Empty, diskHandle, false);
			if (memImage == null)
			{
				return null;
			}
			memType = DiskHelper.ToDeviceType(memImage.RamImageType);
			return memImage;
		}


		public static RamImageHandle Open(string memImagePath, IList<long> procAddrs, ref DeviceType memType)
		{
			DiskHandle diskHandle = null;
			if (Utils.IsPathVirtual(memImagePath))
			{
				Tuple<FileSystem, DiskHandle> diskImage = DiskImageStorage.GetDiskImage(memImagePath);
				if (diskImage == null)
				{
					return null;
				}
				diskHandle = diskImage.Item2;
			}
			OsRamImgTypeEnum ramType = DiskHelper.ToRamType(memType);
			
			DefragmentedRamImageHandle defRamImage = 
				DefragmentedRamImageHandle.OpenProcesses(memImagePath, ramType, diskHandle, procAddrs, false);
			if (defRamImage == null) {
				// On failure memType is reset to the generic RAM type and null is returned.
				memType = DeviceType.RAM;
			}
			return defRamImage;
		}

		public static IDataSource OpenProcessMemory(IDataSource diskSource, ulong procId)
		{
			DefragmentedRamImageHandle defRamImage = diskSource as DefragmentedRamImageHandle;
			if (defRamImage == null)
			{
				return null;
			}
			// Only a DefragmentedRamImageHandle carries a process list. The first process with a
			// matching Id wins, and null is returned when none matches or the match has no file
			// handle.
			foreach (ProcessInfo info in defRamImage.Processes)
			{
				if (info.Id == procId)
				{
					FileHandle procMem = info.FileHandle;
					if (procMem == null)
					{
						return null;
					}
					return new ProcessMemoryReader(defRamImage, info.Name, procMem);
				}
			}
			return null;
		}

		public static RamImageHandle Open(string memImagePath, string pageFilePath, DiskHandle diskHandle, bool isKernelSpaceEnabled)
        {
            RamImageHandle memoryImage = 
                DefragmentedRamImageHandle.OpenProcesses(memImagePath, pageFilePath, diskHandle, isKernelSpaceEnabled);
            // A null result from the defragmented reader sends the path to the fallback, which
            // reads the file as a flat image without the page file or disk handle.
            if (memoryImage == null)
			{
                memoryImage = SolidRamImageHandle.Open(memImagePath);
			}
			return memoryImage;
		}

        public abstract void Dispose();
        public abstract int Read(byte[] buffer, int count);
        public abstract long Seek(long newOffset);
        public abstract long Position { get; }
        public abstract bool Open();
        public abstract long Size();
		public abstract OsRamImgTypeEnum RamImageType { get; }
		public abstract uint FrameSize { get; }
        public abstract IList<ProcessInfo> Processes { get; }
		
	}
}
