using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Fennetor.IO.Driver.Physical
{
    /// <summary>
    /// Where this machine has no physical drives to offer, image files or block devices (e.g. loop
    /// devices made with losetup) stand in for them. The environment variable EC_PHYSICAL_DISKS
    /// lists them, separated by ';': the first is \\.\PHYSICALDRIVE0, the next PHYSICALDRIVE1 and
    /// so on.
    /// </summary>
    public static class PhysicalDiskSettings
    {
        public const string DisksVariable = "EC_PHYSICAL_DISKS";

        private const string DeviceNamePrefix = @"\\.\PHYSICALDRIVE";

        private static readonly Regex DeviceNameRegex =
            new Regex(@"^[\\/]{2}\.[\\/]PhysicalDrive(?<n>\d+)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Image files or block devices standing in for physical drives, in drive number order.
        /// </summary>
        public static IList<string> Disks
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(DisksVariable);
                if (string.IsNullOrWhiteSpace(value))
                {
                    return new List<string>();
                }
                return value.Split(';').Select(disk => disk.Trim()).Where(disk => disk.Length > 0).ToList();
            }
        }

        public static string GetDeviceName(int driveNumber)
        {
            return DeviceNamePrefix + driveNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The image file or block device behind a \\.\PhysicalDriveN name, or null when the path
        /// is no such name or the drive is not configured.
        /// </summary>
        public static string ResolveDeviceName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            var match = DeviceNameRegex.Match(path.Trim());
            if (!match.Success)
            {
                return null;
            }
            int driveNumber;
            if (!int.TryParse(match.Groups["n"].Value, NumberStyles.None, CultureInfo.InvariantCulture, out driveNumber))
            {
                return null;
            }
            var disks = Disks;
            return driveNumber < disks.Count ? disks[driveNumber] : null;
        }

        /// <summary>
        /// Size in bytes of a block device such as /dev/loop0 (from /sys/class/block), or -1.
        /// </summary>
        public static long GetBlockDeviceSize(string devicePath)
        {
            try
            {
                var sizeFile = System.IO.Path.Combine("/sys/class/block", System.IO.Path.GetFileName(devicePath), "size");
                if (!devicePath.StartsWith("/dev/", StringComparison.Ordinal) || !System.IO.File.Exists(sizeFile))
                {
                    return -1;
                }
                // The kernel counts in 512-byte sectors whatever the device's own sector size.
                return long.Parse(System.IO.File.ReadAllText(sizeFile).Trim(), CultureInfo.InvariantCulture) * 512;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Folders where a block device or its partitions are mounted (from /proc/mounts).
        /// </summary>
        public static IEnumerable<string> GetMountPoints(string devicePath)
        {
            const string mountsFile = "/proc/mounts";
            if (!devicePath.StartsWith("/dev/", StringComparison.Ordinal) || !System.IO.File.Exists(mountsFile))
            {
                return Enumerable.Empty<string>();
            }
            return System.IO.File.ReadAllLines(mountsFile)
                .Select(line => line.Split(' '))
                .Where(fields => fields.Length > 1 && fields[0].StartsWith(devicePath, StringComparison.Ordinal))
                .Select(fields => fields[1].Replace("\\040", " "))
                .ToList();
        }
    }
}
