using ProtoBuf;

namespace EvidenceCenter.Acquisition.DiskImager
{
    /// <summary>
    /// Options of a disk acquisition: source disk, destination, format, split, hash and verify.
    /// Saved as XML with the wizard options and sent to the worker process with protobuf.
    /// </summary>
    [ProtoContract]
    public class DiskImagerProcessOptions : BaseOptions
    {
        /// <summary>
        /// Device name of the source: \\.\PHYSICALDRIVEn for a physical drive, or the logical
        /// drive name.
        /// </summary>
        [ProtoMember(1, Name = "SourceDiskName")]
        public string SourceDiskName { get; set; }

        [ProtoMember(2, Name = "IsPhysicalDisk")]
        public bool IsPhysicalDisk { get; set; }

        /// <summary>
        /// Source size in bytes as listed when the disk was chosen.
        /// </summary>
        [ProtoMember(3, Name = "SourceDiskSize")]
        public long SourceDiskSize { get; set; }

        /// <summary>
        /// Image file path as typed by the user, e.g. D:\images\disk.E01 or D:\images\disk.001.
        /// </summary>
        [ProtoMember(4, Name = "DestinationImageFilePath")]
        public string DestinationImageFilePath { get; set; }

        [ProtoMember(5, Name = "ImageFormat")]
        public DiskImageWriteFormat ImageFormat { get; set; }

        [ProtoMember(6, Name = "HashType")]
        public HashAlgorithmType HashType { get; set; }

        /// <summary>
        /// Re-reads the written image and compares its hash with the source hash.
        /// </summary>
        [ProtoMember(7, Name = "HashAndVerifyOutput")]
        public bool HashAndVerifyOutput { get; set; }

        [ProtoMember(8, Name = "SplitOutput")]
        public bool SplitOutput { get; set; }

        /// <summary>
        /// Size of one part or segment in bytes; 0 when the output is not split.
        /// </summary>
        [ProtoMember(9, Name = "SplitPartSizeBytes")]
        public long SplitPartSizeBytes { get; set; }

        public DiskImagerProcessOptions()
        {
        }

        public DiskImagerProcessOptions(bool isDefault)
            : base(isDefault)
        {
        }
    }
}
