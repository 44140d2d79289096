using System.Collections.Generic;

namespace Fennetor.IO
{
    /// <summary>
    /// Basic information about a physical drive
    /// </summary>
    public class PhysicalDiskInfo
    {
        /// <summary>
        /// Device name, e.g. \\.\PHYSICALDRIVE0
        /// </summary>
        public string DriveName { get; set; }

        /// <summary>
        /// Model of the drive
        /// </summary>
        public string DriveModel { get; set; }

        /// <summary>
        /// Names of the logical drives (volumes) on the drive
        /// </summary>
        public IEnumerable<string> LogicalNames { get; set; }

        /// <summary>
        /// Drive size in bytes
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Short name shown in drive lists
        /// </summary>
        public string Label { get; set; }

        public string SerialNumber { get; set; }

        public uint BytesPerSector { get; set; }

        public long NumberOfSectors { get; set; }

        /// <summary>
        /// Media or interface type, e.g. "Image file" or "Loop device"
        /// </summary>
        public string MediaType { get; set; }
    }
}
