using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Properties;
using Path = Fennetor.IO.Path;

namespace EvidenceCenter.Acquisition.DiskImager
{
    /// <summary>
    /// Output file names of a disk image and display texts of the disks that can be imaged.
    /// </summary>
    public static class DiskImagerHelper
    {
        /// <summary>
        /// File name used when the destination names only a folder.
        /// </summary>
        public const string DefaultImageFileName = "image";

        /// <summary>
        /// Extension libewf gives the first E01 segment.
        /// </summary>
        public const string E01Extension = ".E01";

        /// <summary>
        /// The first file the imaging will create: the typed path for raw without split,
        /// &lt;name&gt;.001 for split raw, &lt;name&gt;.E01 for E01.
        /// </summary>
        public static string GetOutputFileName(DiskImagerProcessOptions options)
        {
            string destination = options.DestinationImageFilePath;
            string outDirName = Path.GetDirectoryName(destination);
            string baseFileName = Path.GetFileName(destination);
            if (string.IsNullOrEmpty(baseFileName))
            {
                baseFileName = DefaultImageFileName;
            }

            string fileName = GetOutputFileName(0, outDirName, baseFileName, Path.GetFileNameWithoutExtension(baseFileName),
                GetSplitPartSizeBytes(options), options.ImageFormat);
            return options.ImageFormat == DiskImageWriteFormat.E01 ? fileName + E01Extension : fileName;
        }

        /// <summary>
        /// Name of the output part partIndex (from 0). Split raw parts are &lt;name&gt;.001,
        /// &lt;name&gt;.002, ...; raw without split is the base file name itself; E01 gets no
        /// extension because libewf appends the segment extensions.
        /// </summary>
        public static string GetOutputFileName(long partIndex, string outDirName, string baseFileName, string baseFileNameNoExt,
            long splitPartSizeBytes, DiskImageWriteFormat imageFormat)
        {
            if (imageFormat == DiskImageWriteFormat.E01)
            {
                return Path.Combine(outDirName, baseFileNameNoExt);
            }

            if (splitPartSizeBytes > 0)
            {
                return Path.Combine(outDirName, baseFileNameNoExt + "." + (partIndex + 1).ToString("000", CultureInfo.InvariantCulture));
            }

            return Path.Combine(outDirName, baseFileName);
        }

        /// <summary>
        /// Part size the imaging splits at: 0 unless split output is chosen.
        /// </summary>
        public static long GetSplitPartSizeBytes(DiskImagerProcessOptions options)
        {
            return options.SplitOutput ? options.SplitPartSizeBytes : 0;
        }

        /// <summary>
        /// Localized name/value pairs describing a PhysicalDiskInfo or LogicalDiskInfo.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetDiskProperties(object diskInfo)
        {
            var properties = new List<KeyValuePair<string, string>>();
            var physicalDiskInfo = diskInfo as PhysicalDiskInfo;
            if (physicalDiskInfo != null)
            {
                properties.Add(Pair(Terms.Name, physicalDiskInfo.DriveName));
                properties.Add(Pair(Terms.DriveModel, physicalDiskInfo.DriveModel));
                properties.Add(Pair(Terms.DriveSerialNumber, physicalDiskInfo.SerialNumber));
                properties.Add(Pair(Terms.MediaType, physicalDiskInfo.MediaType));
                properties.Add(Pair(Terms.SizeInBytes, physicalDiskInfo.Size.ToString(CultureInfo.CurrentCulture)));
                properties.Add(Pair(Terms.BytesPerSector, physicalDiskInfo.BytesPerSector.ToString(CultureInfo.CurrentCulture)));
                properties.Add(Pair(Terms.NumberOfSector, physicalDiskInfo.NumberOfSectors.ToString(CultureInfo.CurrentCulture)));
                if (physicalDiskInfo.LogicalNames != null && physicalDiskInfo.LogicalNames.Any())
                {
                    properties.Add(Pair(Terms.DriveLetter, string.Join("; ", physicalDiskInfo.LogicalNames)));
                }
            }
            else if (diskInfo is LogicalDiskInfo)
            {
                var logicalDiskInfo = (LogicalDiskInfo) diskInfo;
                properties.Add(Pair(Terms.DriveLetter, logicalDiskInfo.DiskName));
                properties.Add(Pair(Terms.DriveType, GetLocalizedDiskType(logicalDiskInfo.DeviceType)));
                properties.Add(Pair(Terms.SizeInBytes, logicalDiskInfo.DiskSize.ToString(CultureInfo.CurrentCulture)));
            }
            return properties.Where(pair => !string.IsNullOrEmpty(pair.Value));
        }

        /// <summary>
        /// Localized text of a drive type as shown in the disk list.
        /// </summary>
        public static string GetLocalizedDiskType(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Fixed:
                    return Terms.FixedDrive;
                case DeviceType.Removable:
                    return Terms.RemovableDrive;
                default:
                    return Terms.NotSupportedDriveType;
            }
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }
    }
}
