/*
 * Holds the settings for imaging a mobile device, serialized by protobuf-net by field number; the
 * three copy flags start as true unless the instance is built as non-default.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace EvidenceCenter.Acquisition.MobileImager
{
    [ProtoContract]
    public class MobileImagerOptions : BaseOptions
    {
        [ProtoMember(1, Name = "SourceDeviceName")]
        public string SourceDeviceName;

        [ProtoMember(2, Name = "DestinationPath")]
        public string DestinationPath;

        /// <summary>
        /// IsRequired makes protobuf-net write false values too; otherwise an omitted false would
        /// stay at the constructor's true when read back.
        /// </summary>
        [ProtoMember(3, Name = "CopySdCard", IsRequired = true)]
        public bool CopySdCard;

        [ProtoMember(4, Name = "CopyApk", IsRequired = true)]
        public bool CopyApk;

        [ProtoMember(5, Name = "CopySystem", IsRequired = true)]
        public bool CopySystem;

        [ProtoMember(6, Name = "DeviceType")]
        public DeviceType DeviceType;

        [ProtoMember(7, Name = "UseRootDdAcquisition")]
        public bool UseRootDdAcquisition;

        [ProtoMember(8, Name = "PartitionPaths")]
        public List<string> PartitionPaths;


        public MobileImagerOptions() { CopyApk = CopySdCard = CopySystem = true; }
        /// <summary>
        /// When isDefault is false, the three copy flags keep their false default.
        /// </summary>
        public MobileImagerOptions(bool isDefault)
        {
            IsDefault = isDefault;
            if (isDefault) CopyApk = CopySdCard = CopySystem = true;
        }
    }
}
