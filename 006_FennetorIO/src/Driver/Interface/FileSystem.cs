using System;
using System.Collections.Generic;
using Fennetor.IO.Driver.Interface.VSC;

namespace Fennetor.IO.Driver.Interface
{
    /// <summary>
    /// One volume (partition) of a disk image: where it lies in the image, its file system, its
    /// shadow copies and, once mounted through ImDisk, its drive letter.
    /// </summary>
    public sealed class FileSystem : IDisposable
    {
        private readonly DriveFileSystemInfo info;

        public FileSystem(DriveFileSystemInfo info)
        {
            this.info = info;
            Snapshots = new List<Snapshot>();
        }

        /// <summary>
        /// Partition id used in virtual paths: image:\&lt;Guid&gt;\vol_N\...
        /// </summary>
        public int Guid { get; set; }

        /// <summary>
        /// Volume name from the driver, vol_N or vol_N_S for snapshot S
        /// </summary>
        public string Name => info.name;

        public FileSystemType Type => info.type;

        public uint BlockSize => info.blockSize;

        public uint SectorSize => info.sectorSize;

        /// <summary>
        /// Volume start in the image, in bytes
        /// </summary>
        public long Offset => info.offset;

        /// <summary>
        /// Volume size in bytes
        /// </summary>
        public long Size => info.size;

        /// <summary>
        /// Index of the shadow copy this volume shows, -1 for the live volume
        /// </summary>
        public int SnapshotIndex => info.snapshotIndex;

        public IList<Snapshot> Snapshots { get; set; }

        /// <summary>
        /// Drive letter (without colon) the volume is mounted on, or null
        /// </summary>
        public string DriveLetter { get; set; }

        /// <summary>
        /// Mount point "X:" of the mounted volume, or null
        /// </summary>
        public string ImdiskMountPoint => string.IsNullOrEmpty(DriveLetter) ? null : DriveLetter + ":";

        /// <summary>
        /// Root of the volume inside the image: image:\&lt;Guid&gt;\&lt;Name&gt;
        /// </summary>
        public string RootRawDirectory => Utils.ImageFileSystemPrefix + "\\" + Guid + "\\" + Name;

        /// <summary>
        /// Root the user sees: the drive root when the volume is mounted, else the raw root.
        /// </summary>
        public string RootDirectory => string.IsNullOrEmpty(DriveLetter) ? RootRawDirectory : ImdiskMountPoint + "\\";

        /// <summary>
        /// Forgets the mount point after the volume has been unmounted.
        /// </summary>
        public void ResetImDiskInformation()
        {
            DriveLetter = null;
        }

        public override string ToString()
        {
            return RootDirectory;
        }

        public void Dispose()
        {
            Snapshots = null;
        }
    }
}
