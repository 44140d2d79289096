using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.IO.Driver;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Driver.Physical;

namespace Fennetor.IO
{
    /// <summary>
    /// Drive enumeration and raw access to files through the disk image that holds them.
    /// </summary>
    public static class DiskHelper
    {
        /// <summary>
        /// Images and block devices are assumed to have 512-byte sectors; the sector count is
        /// truncated, so a 1000-byte image counts 1 sector.
        /// </summary>
        private const int DefaultBytesPerSector = 512;

        /// <summary>
        /// Fixed and removable drives of the machine that are ready.
        /// </summary>
        public static IEnumerable<LogicalDiskInfo> EnumerateLogicalDisks()
        {
            foreach (var drive in DriveInfo.GetDrives())
            {
                // Network, optical and other drive types are skipped, as are drives that are not
                // ready, for which DriveInfo.TotalSize would throw.
                if ((drive.DriveType != DriveType.Fixed && drive.DriveType != DriveType.Removable) || !drive.IsReady)
                {
                    continue;
                }
                yield return new LogicalDiskInfo
                {
                    DiskName = drive.Name,
                    DiskSize = drive.TotalSize,
                    DeviceKind = DeviceKind.Logical,
                    DeviceType = drive.DriveType == DriveType.Removable ? DeviceType.Removable : DeviceType.Fixed
                };
            }
        }

        /// <summary>
        /// The physical drives: here the image files or block devices that
        /// PhysicalDiskSettings lists, named \\.\PHYSICALDRIVE0, 1, ... in that order. Entries
        /// that do not exist are skipped but keep their number.
        /// </summary>
        public static IEnumerable<PhysicalDiskInfo> EnumeratePhysicalDisks()
        {
            var disks = PhysicalDiskSettings.Disks;
            for (int driveNumber = 0; driveNumber < disks.Count; driveNumber++)
            {
                var disk = disks[driveNumber];
                long size = PhysicalDiskSettings.GetBlockDeviceSize(disk);
                // A negative size means the entry is not a block device, and it is then treated as
                // an image file.
                bool isBlockDevice = size >= 0;
                if (!isBlockDevice)
                {
                    if (!System.IO.File.Exists(disk))
                    {
                        // The loop index still advances, so the entries that follow keep their
                        // drive numbers.
                        Configuration.Logger.LogMessage("Physical disk {0} '{1}' not found", driveNumber, disk);
                        continue;
                    }
                    size = new System.IO.FileInfo(disk).Length;
                }
                // The name comes from the entry's index in the settings list, not from its
                // position in this output.
                var driveName = PhysicalDiskSettings.GetDeviceName(driveNumber);
                yield return new PhysicalDiskInfo
                {
                    DriveName = driveName,
                    DriveModel = System.IO.Path.GetFileName(disk),
                    LogicalNames = PhysicalDiskSettings.GetMountPoints(disk).ToList(),
                    Size = size,
                    Label = driveName,
                    SerialNumber = string.Empty,
                    BytesPerSector = DefaultBytesPerSector,
                    NumberOfSectors = size / DefaultBytesPerSector,
                    MediaType = isBlockDevice ? "Block device" : "Image file"
                };
            }
        }

        /// <summary>
        /// File info of a drive-letter path read through the registered disk image of its volume,
        /// or null when no image holds that drive (raw access is not possible).
        /// </summary>
        public static IFileInfo ConstructNativeFilepath(string path)
        {
            var rawPath = GetRawAccessPath(path);
            return rawPath == null ? null : new VirtualFileInfo(rawPath);
        }

        /// <summary>
        /// The image:\... path of a drive-letter path inside the registered disk image of its
        /// volume, or null when no image holds that drive.
        /// </summary>
        internal static string GetRawAccessPath(string path)
        {
            // Only paths starting with a drive letter and a colon, at least three characters long,
            // qualify; "C:" alone and UNC paths give null.
            if (string.IsNullOrEmpty(path) || path.Length < 3 || !char.IsLetter(path[0]) || path[1] != ':')
            {
                return null;
            }
            var fsLayer = DiskImageStorage.GetDiskImage(path);
            // Item1 of the stored image entry replaces the drive letter in the path.
            return fsLayer == null ? null : Path.SubstituteDriveLetterWithRawAccess(path, fsLayer.Item1);
        }

        /// <summary>
        /// Unlisted RAM types map to DeviceType.RAM, which ToRamType maps back to UNKNOWN; both
        /// switches must be changed together when a type is added.
        /// </summary>
        public static DeviceType ToDeviceType(OsRamImgTypeEnum ramType)
        {
            switch (ramType)
            {
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_7_X86:
                    return DeviceType.RamWindows7X86;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_7_X86_64:
                    return DeviceType.RamWindows7X86_64;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_14393:
                    return DeviceType.RamWindows10X86_14393;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_15063:
                    return DeviceType.RamWindows10X86_15063;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_64_14393:
                    return DeviceType.RamWindows10X86_14393_64;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_64_15063:
                    return DeviceType.RamWindows10X86_15063_64;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_X86:
                    return DeviceType.RamLinuxX86;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_X86_PAE:
                    return DeviceType.RamLinuxX86Pae;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_X86_64:
                    return DeviceType.RamLinuxX86_64;
                case OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_ARM:
                    return DeviceType.RamLinuxArm;
                default:
                    return DeviceType.RAM;
            }
        }

        /// <summary>
        /// Inverse of ToDeviceType for the listed values; every other device type gives UNKNOWN.
        /// </summary>
        public static OsRamImgTypeEnum ToRamType(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.RamWindows7X86:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_7_X86;
                case DeviceType.RamWindows7X86_64:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_7_X86_64;
                case DeviceType.RamWindows10X86_14393:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_14393;
                case DeviceType.RamWindows10X86_15063:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_15063;
                case DeviceType.RamWindows10X86_14393_64:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_64_14393;
                case DeviceType.RamWindows10X86_15063_64:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_WINDOWS_10_X86_64_15063;
                case DeviceType.RamLinuxX86:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_X86;
                case DeviceType.RamLinuxX86Pae:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_X86_PAE;
                case DeviceType.RamLinuxX86_64:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_X86_64;
                case DeviceType.RamLinuxArm:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_LINUX_ARM;
                default:
                    return OsRamImgTypeEnum.OS_RAM_IMG_TYPE_UNKNOWN;
            }
        }
    }
}
