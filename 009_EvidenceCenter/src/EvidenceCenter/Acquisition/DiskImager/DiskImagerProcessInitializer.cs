using EvidenceCenter.Tasks;
using ProtoBuf;

namespace EvidenceCenter.Acquisition.DiskImager
{
    /// <summary>
    /// Serialized with protobuf to configure the worker process that images a disk; the
    /// parameterless constructor is for deserialization.
    /// </summary>
    [ProtoContract]
    class DiskImagerProcessInitializer : BaseProcessInitializer
    {
        public DiskImagerProcessInitializer()
        {
        }

        public DiskImagerProcessInitializer(bool isDefault)
            : base(isDefault)
        {
        }

        public override bool Initialize()
        {
            return base.Initialize();
        }
    }
}
