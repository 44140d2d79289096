/*
 * Opens a disk image, physical or logical drive, NTFS metafile or backup through the native
 * FSDriver library and exposes the detected device type, image metadata, partition volumes and
 * filesystems. The constructor works in order: classify the path, open the managed ImageHandle and
 * the native disk handle, detect the type if the path did not settle it, read metadata, then
 * collect volumes and drives and wrap each drive in a FileSystem with its shadow snapshots. An
 * exception inside these steps is logged and leaves the object with its handles released instead
 * of propagating. Dispose releases the native disk handle, the image handle and the FileSystem
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Driver.Interface.VSC;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Fennetor.IO.Driver.Interface
{
    unsafe public sealed class DiskHandle : IDisposable
    {
        // Public properties and methods
        #region Public methods

        public DiskHandle(string imagePath)
        {
			// Null or empty paths are rejected here; failures inside the try block below are
			// logged instead of thrown.
			if (string.IsNullOrEmpty(imagePath)) {
				throw new ArgumentException("Image path can not be empty");
			}

			Configuration.Logger.Trace("Parsing of {0} image started", imagePath);

			ImagePath = Utils.NormalizeFilePath(imagePath);

			DiskType = DeviceType.Unsupported;
			// Device paths are classified from the path alone: one containing "PhysicalDrive" in
			// any letter case, such as "\\.\PhysicalDrive0", is a physical disk, and any other
			// device path is a logical volume.
			if (Path.IsLogicalOrPhysicalDisk(ImagePath)) {
				DiskType = (ImagePath.IndexOf("PhysicalDrive", StringComparison.InvariantCultureIgnoreCase) >= 0)
						? DeviceType.LocalPhysical : DeviceType.LocalLogical;
			}
			else if (Path.IsNtfsMetaFile(ImagePath)) {
				DiskType = DeviceType.NtfsMetafile;
			}

            try
            {
                InitializeHandles();
				// Native type detection runs only when the path gave no answer, and only after
				// InitializeHandles, because it needs the native disk handle.
				if (DiskType == DeviceType.Unsupported) {
					DiskType = GetDiskType();
				}
				// DiskType must be resolved before this call because GetMetadata post-processes
				// EWF-family metadata based on it; without an image handle the metadata is an
				// empty dictionary.
				Metadata = imageHandle == null ? new Dictionary<String, String>() : GetMetadata(imageHandle.imageHandle);

                Configuration.Logger.Trace ("Collecting found volumes");
                volumes = CollectVolumes();
                Configuration.Logger.Trace("Collecting found drives");
                IList<DriveFileSystemInfo> driveInfoArr = CollectDrives();
				// A logical volume with no recognized filesystem still gets one placeholder drive,
				// "vol_0", covering the first 4096 bytes with a 512-byte sector and type
				// NotSupported, so its Drives list is not empty after a successful run.
				if (DiskType == DeviceType.LocalLogical && !driveInfoArr.Any())
				{
					driveInfoArr.Add(new DriveFileSystemInfo {
						name = "vol_0",
                        offset = 0,
                        size = 4096,
                        type = FileSystemType.NotSupported,
                        sectorSize = 512
                    });
				}
                foreach (DriveFileSystemInfo driveInfo in driveInfoArr)
                {
                    FileSystem currentFileSystem = new FileSystem(driveInfo);
                    // Shadow snapshots are looked up per drive through this DiskHandle, so the
                    // native disk handle must still be open at this point.
                    currentFileSystem.Snapshots = Snapshot.GetVolumeShadowSnaphot(this, driveInfo);
                    drives.Add(currentFileSystem);
                }
                Configuration.Logger.Trace("All required information collected");
            }
            catch (Exception ex)
            {
                // The exception is not rethrown: the image handle is disposed, the native disk is
                // closed and its pointer zeroed, so afterwards IsOpened is true only for a
                // LocalLogical path.
                Configuration.Logger.LogError(string.Format("Disk image can not be processed {0}", ImagePath), ex);
                using (imageHandle)
                {
                    CloseDisk(diskHandle);
                    diskHandle = IntPtr.Zero;
                }
                imageHandle = null;
            }
        }

		/// <summary>
		/// Returns Unsupported at once when no native disk is open. The path-based checks run first
		/// and win over the native format query; the native GetDiskType(IntPtr) overload is
		/// consulted only after none of them match.
		/// </summary>
		private DeviceType GetDiskType()
		{
			if (diskHandle == IntPtr.Zero) {
				return DeviceType.Unsupported;
			}

			if (Path.IsNtfsMetaFile(ImagePath)) {
				return DeviceType.NtfsMetafile;
			}

			if (Path.IsAndroidAbBackup(ImagePath)) {
				return DeviceType.Ab;
			}

			if (Path.IsItunes(ImagePath)) {
				// For iTunes backups the keybag is read through this handle; a non-null result
				// marks the backup as encrypted and is kept in encryptionData for SetPassword.
				byte[] encKeys = ITunesBackupKeybag.GetEncryptionData(this);
				if (encKeys == null)
				{
					return DeviceType.ITunesBackup;
				}
				encryptionData = encKeys;
				return DeviceType.ITunesBackupEncrypted;
			}

			if (Path.IsItunes10(ImagePath)) {
				byte[] encKeys = ITunesBackupKeybag.GetEncryptionData(this);
				if (encKeys == null)
				{
					return DeviceType.ITunes10;
				}
				encryptionData = encKeys;
				return DeviceType.ITunes10Encrypted;
			}

			if (Path.IsBlackberryBackup(ImagePath)) {
				return DeviceType.Blackberry;
			}

			if (Path.IsManifestBelkaml(ImagePath)) {
				return DeviceType.WelrafenImage;
			}

			// Several native image types collapse into one device type: the four AFF variants into
			// AFF, single and multi-part raw into DD, and Vmdk together with Vdi into VDI; values
			// not listed yield Unsupported.
			switch (GetDiskType(diskHandle)) {
				case ImageType.AD1:
					return DeviceType.AD1;
				case ImageType.Aff:
				case ImageType.Afm:
				case ImageType.Afd:
				case ImageType.AffAny:
					return DeviceType.AFF;
				case ImageType.Dd:
				case ImageType.DdMultiPart:
					return DeviceType.DD;
				case ImageType.E01:
					return DeviceType.E01;
				case ImageType.Ex01:
					return DeviceType.Ex01;
				case ImageType.Lx01:
					return DeviceType.LX01;
				case ImageType.Vmdk:
				case ImageType.Vdi:
					return DeviceType.VDI;
				case ImageType.Vhd:
					return DeviceType.Vhd;
				case ImageType.Xva:
					return DeviceType.Xva;
				case ImageType.L01:
					return DeviceType.L01;
				case ImageType.Dmg:
					return DeviceType.DMG;
				case ImageType.ITunes:
					return DeviceType.ITunesBackup;
				case ImageType.ITunes10:
					return DeviceType.ITunes10;
				default:
					return DeviceType.Unsupported;
			}
		}

        // Raw handles must be closed manually

        private void InitializeHandles()
        {
            // Parsing disk image
            imageHandle = new ImageHandle(ImagePath);
            Configuration.Logger.Trace("Image parsed");
            // If the image stream cannot be opened, the managed ImageHandle is kept but diskHandle
            // stays zero, which the later collection steps treat as nothing to read.
            if ((IntPtr)imageHandle.imageHandle == IntPtr.Zero)
            {
                Configuration.Logger.LogMessage(String.Format("DiskHandle::DiskHandle: Underlying byte stream can not be opened '{0}'", ImagePath));
                return;
            }

            // Searching filesystems
            Configuration.Logger.Trace("Searching filesystems");
            // OpenDisk works on the already opened image stream; on failure the image handle is
            // disposed here, so the object holds neither handle.
            diskHandle = OpenDisk(imageHandle.imageHandle);
            if (diskHandle == IntPtr.Zero)
            {
                using (imageHandle)
                {
                    Configuration.Logger.LogMessage("DiskHandle::DiskHandle: Can not open disk partitions");
                }
                imageHandle = null;
                return;
            }
        }

        /// <summary>
        /// Number of DriveFileSystemInfo records the CollectDrives buffer holds for each
        /// GetDriveNames call.
        /// </summary>
        private const int maxStructCount = 10;
        private List<FileSystem> drives = new List<FileSystem>();
        /// <summary>
        /// Filled by the constructor, or built on demand by the Volumes getter while it is still
        /// null.
        /// </summary>
        private List<VolumeInfo> volumes;
		/// <summary>
		/// Keybag data from an encrypted iTunes backup; it stays null for every other type and is
		/// passed to the image handle by SetPassword.
		/// </summary>
		private byte[] encryptionData;


        public String ImagePath
        {
            get;
            private set;
        }

        public DeviceType DiskType
        {
            get;
            private set;
        }

        public bool IsOpened
        {
            get
            {
                // A logical volume counts as opened even without a native disk handle, matching
                // the placeholder drive the constructor adds for it.
                return diskHandle != IntPtr.Zero || DiskType == DeviceType.LocalLogical;
            }
        }

        public bool HasFileSystems
        {
            get
            {
                return IsOpened && Drives.Any();
            }
        }

        public List<FileSystem> Drives
        {
            get
            {
                return drives;
            }
        }

        public IDictionary<String, String> Metadata
		{
			get;
			private set;
		}

        public List<VolumeInfo> Volumes
        {
            get
            {
                // Builds the list on first access when the constructor did not set it, for example
                // after an exception before CollectVolumes ran; once set, the same list is
                // returned.
                return volumes ?? (volumes = CollectVolumes());
            }
        }


        // Collects list of available volumes
        private List<VolumeInfo> CollectVolumes()
        {
            // Without a disk handle there is nothing to enumerate, so an empty list is returned.
            if (diskHandle == IntPtr.Zero)
            {
                return new List<VolumeInfo>();
            }

            // A single VolumeInfo-sized block is reused: each native call overwrites it, and the
            // struct is copied out before the next call.
            IntPtr memBlock = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(VolumeInfo)));
            List<VolumeInfo> volInfoList = new List<VolumeInfo>();

            try
            {
                GetFirstVolume(diskHandle, memBlock);


                var vInfo = (VolumeInfo)Marshal.PtrToStructure(memBlock, typeof(VolumeInfo));

                // A zero vstype is the end marker, so the terminating record is never added; an
                // exception stops the walk and is logged, and the volumes read so far are still
                // returned.
                while ((int)vInfo.vstype != 0)
                {
                    volInfoList.Add(vInfo);

                    GetNextVolume(diskHandle, memBlock);
                    vInfo = (VolumeInfo)Marshal.PtrToStructure(memBlock, typeof(VolumeInfo));
                }
            }
            catch (Exception ex)
            {
                Configuration.Logger.LogError("DiskHandle::CollectVolumes", ex);
            }
            finally
            {
                Marshal.FreeHGlobal(memBlock);
            }

            return volInfoList;
        }

        // Collects list of drives (consists of most interesting filesystem properties)
        private IList<DriveFileSystemInfo> CollectDrives()
        {
            IList<DriveFileSystemInfo> driveInfoList = new List<DriveFileSystemInfo>();
            if (diskHandle == IntPtr.Zero)
            {
                return driveInfoList;
            }

            // The buffer holds maxStructCount records, 10 here; GetFirstDriveName writes one
            // record into it and each GetDriveNames call fills up to that many.
            IntPtr memBlock = Marshal.AllocHGlobal (maxStructCount * Marshal.SizeOf(typeof(DriveFileSystemInfo)));
            try
            {
                GetFirstDriveName (diskHandle, memBlock);
                // PtrToStructure returns null for a NotSupported filesystem, so such entries are
                // skipped here and in the batch loop.
                DriveFileSystemInfo info = DriveFileSystemInfo.PtrToStructure (memBlock);
                if (info != null) {
                    driveInfoList.Add(info);
                }

                Int32 count = 0;
                // Batches are read until GetDriveNames reports zero records; record i sits i
                // struct sizes past memBlock, so i = 2 is read at memBlock + 2 *
                // Marshal.SizeOf(DriveFileSystemInfo).
                while ((count = GetDriveNames (diskHandle, memBlock, maxStructCount)) > 0) {
                    for (Int32 i = 0; i < count; i++) {
                        info = DriveFileSystemInfo.PtrToStructure(
                            new IntPtr(memBlock.ToInt64() + i * Marshal.SizeOf(typeof(DriveFileSystemInfo))));
                        if (info != null) {
                            driveInfoList.Add(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Configuration.Logger.LogError("DiskHandle::CollectDrives", ex);
            }
            finally
            {
                // Freed in finally, so the unmanaged buffer is released even when a native call
                // throws.
                Marshal.FreeHGlobal (memBlock);
            }

            return driveInfoList;
        }

        /// <summary>
        /// Lookup priority: a nonzero addr opens the directory by address and ignores the path;
        /// otherwise a nonzero parAddr opens the last path component, as taken by Path.GetFileName,
        /// under that parent; only when both are zero is the full cleaned path resolved.
        /// </summary>
        internal DirectoryHandle OpenDirectory(FileSystem fs, String folderToSearch, ulong addr = 0, ulong parAddr = 0)
        {
            if (addr > 0)
            {
                return DirectoryHandle.OpenDirectory(diskHandle, fs, addr);
            }

            String cleanedFolderPath = Utils.CleanFilepath(folderToSearch);

            if (parAddr > 0)
            {
                String fileName = Path.GetFileName(cleanedFolderPath);
                return DirectoryHandle.OpenDirectoryByParentAddr(diskHandle, fs, parAddr, fileName);
            }

            Logger.Trace("PERF: Opening path {0}", cleanedFolderPath);
            return DirectoryHandle.OpenDirectory(diskHandle, fs, cleanedFolderPath);
        }

        static private IIoLogger Logger { get { return Configuration.Logger; } }

        /// <summary>
        /// These FSDriver.dll entry points return or take the native disk handle as a raw pointer,
        /// which is released only through CloseDisk.
        /// </summary>
        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "OpenDisk", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern IntPtr OpenDisk(__ImageHandle* handle);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "CloseDisk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void CloseDisk(IntPtr diskHandle);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetFirstDriveName", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetFirstDriveName(IntPtr handle, IntPtr buffer);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetFirstVolume", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetFirstVolume(IntPtr handle, IntPtr buffer);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetNextVolume", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetNextVolume(IntPtr handle, IntPtr buffer);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetDriveNames", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 GetDriveNames(IntPtr handle, IntPtr buffer, Int32 maxNameCount);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetDiskType", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern ImageType GetDiskType(IntPtr handle);

        /// <summary>
        /// The returned count is used by GetMetadata as the array length handed to
        /// GetImageMetadata.
        /// </summary>
        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetImageMetadataSize", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 GetImageMetadataSize(__ImageHandle* handle);

        [DllImport("FSDriver.dll", SetLastError = true, EntryPoint = "GetImageMetadata", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        unsafe private static extern bool GetImageMetadata(__ImageHandle* handle, 
            [In][Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] __ImageMetadataValue[] buffer, Int32 bufferCountSize);

        #endregion

        #region Private properties and methods

        /// <summary>
        /// Zero means no native disk is open; SnapshotReader reads this field directly to create
        /// shadow copy readers.
        /// </summary>
        internal IntPtr diskHandle = IntPtr.Zero;

        /// <summary>
        /// Owns the image stream the native disk was opened on; Dispose releases it only after the
        /// disk is closed.
        /// </summary>
        private ImageHandle imageHandle;
        
        #endregion
        
        #region IDisposable

        /// <summary>
        /// The native disk is closed before the image stream it was opened on is disposed, and both
        /// fields are reset so a second call skips them; the drives are disposed and the list is
        /// cleared, so they are not disposed twice.
        /// </summary>
        public void Dispose()
        {
            if (diskHandle != IntPtr.Zero)
            {
                CloseDisk(diskHandle);
                diskHandle = IntPtr.Zero;
            }
            if (imageHandle != null)
            {
                using (imageHandle)
                {
                    // using syntax is a dispose, that's it
                }
                imageHandle = null;
            }

            drives.ForEach(drive => { drive.Dispose(); });
            drives.Clear();
        }

        #endregion

        public bool SetPassword(String password)
        {
            // Returns false when no image handle is open; for images other than encrypted iTunes
            // backups, encryptionData is null.
            return imageHandle == null ? false : imageHandle.SetPassword(password, encryptionData);
        }

        [StructLayout(LayoutKind.Sequential)]
        [Serializable]
        private struct __ImageMetadataValue
        {
            /// <summary>
            /// These fixed sizes define the native record layout: 128 bytes of name followed by 512
            /// bytes of value, 640 bytes per entry.
            /// </summary>
            const int MaxFieldLength = 128;
            const int MaxValueLength = 512;
            private unsafe fixed byte fieldName[MaxFieldLength];
            private unsafe fixed byte fieldValue[MaxValueLength];

            /// <summary>
            /// Each field is read as UTF-8 up to its first zero byte, and the key also loses
            /// trailing whitespace. The buffer is value-sized, so the 128-byte key copy leaves
            /// zeros after it and the read stops there even when the key has no terminator.
            /// </summary>
            public KeyValuePair<String, String> GetValue()
            {
                Byte[] buffer = new Byte[MaxValueLength];
                fixed (byte* ptr = fieldName)
                {
                    Marshal.Copy(new IntPtr(ptr), buffer, 0, MaxFieldLength);
                }
                String key = Encoding.UTF8.GetString(buffer.TakeWhile(b => b != 0).ToArray()).TrimEnd();
                fixed (byte* ptr = fieldValue)
                {
                    Marshal.Copy(new IntPtr(ptr), buffer, 0, MaxValueLength);
                }
                String value = Encoding.UTF8.GetString(buffer.TakeWhile(b => b != 0).ToArray());
                return new KeyValuePair<String, String>(key, value);
            }
        }

        /// <summary>
        /// Returns an empty dictionary when the native side reports no entries or the fill call
        /// fails. Entries with blank values are dropped, and a duplicate key makes Add throw, which
        /// the constructor's catch logs.
        /// </summary>
        private IDictionary<String, String> GetMetadata(__ImageHandle* imgHandle)
        {
            Int32 bufferSize = GetImageMetadataSize(imgHandle);
            if (bufferSize <= 0)
            {
                return new Dictionary<string, string>();
            }

            __ImageMetadataValue[] buffer = new __ImageMetadataValue[bufferSize];
            if (!GetImageMetadata(imgHandle, buffer, bufferSize))
            {
                return new Dictionary<string, string>();
            }

            var dict = new Dictionary<String, String>(bufferSize);
            foreach (var item in buffer)
            {
                KeyValuePair<String, String> data = item.GetValue();
                if (!String.IsNullOrWhiteSpace(data.Value))
                {
                    dict.Add(data.Key, data.Value);
                }
            }

            // Only EWF-family types (E01, Ex01, L01, LX01) have their metadata passed through
            // EwfMetadataHelper.
            if (DiskType == DeviceType.E01 || DiskType == DeviceType.Ex01
                || DiskType == DeviceType.L01 || DiskType == DeviceType.LX01)
            {
                EwfMetadataHelper.ProcessMetadata(dict);
            }

            return dict;
        }
    }

    /// <summary>
    /// Consists of most interesting filesystem properties
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    [Serializable]
    public class DriveFileSystemInfo
    {
        /// <summary>
        /// Field order and types set the sequential Unicode layout read from native buffers. The
        /// name takes a fixed 4096-character slot, so reordering or resizing fields shifts every
        /// later value and the record stride used in CollectDrives.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public String name;
        public FileSystemType type;
        public UInt32 blockSize;
        public UInt32 sectorSize;
        public Int64 offset;
        public Int64 size;
        public UInt32 snapshotCount;

        public static DriveFileSystemInfo PtrToStructure(IntPtr ptr)
        {
            var item = (DriveFileSystemInfo)Marshal.PtrToStructure(ptr, typeof(DriveFileSystemInfo));
            // Returns null for NotSupported entries, so callers must check the result.
            return item.type == FileSystemType.NotSupported ? null : item;
        }

        #region ScriptHelper info properties

        public int snapshotIndex = -1;

        #endregion
    }
}
