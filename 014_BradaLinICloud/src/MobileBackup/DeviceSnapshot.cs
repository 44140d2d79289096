namespace BradaLin.ICloud.MobileBackup
{
    using System;

    /// <summary>
    /// One backup snapshot of a device stored in iCloud, with the device it belongs to.
    /// </summary>
    public sealed class DeviceSnapshot
    {
        public string Udid { get; set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// Model identifier, e.g. "iPhone10,3".
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// iOS version of the backup, e.g. "16.1".
        /// </summary>
        public string ProductVersion { get; set; }

        public string SerialNumber { get; set; }

        public int SnapshotId { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Bytes the snapshot takes in iCloud.
        /// </summary>
        public long Size { get; set; }
    }
}
