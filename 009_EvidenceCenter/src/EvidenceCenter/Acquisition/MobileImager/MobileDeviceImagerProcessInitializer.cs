/*
 * Process initializer for the mobile imager that adds nothing to the base initialization and is
 * marked as a protobuf contract.
 */
using EvidenceCenter.Tasks;
using ProtoBuf;

namespace EvidenceCenter.Acquisition.MobileImager
{
    [ProtoContract]
    class MobileDeviceImagerProcessInitializer : BaseProcessInitializer
    {
        public MobileDeviceImagerProcessInitializer()
        {
        }

        public MobileDeviceImagerProcessInitializer(bool isDefault)
			: base(isDefault)
        {
        }

        /// <summary>
        /// Succeeds exactly when the base initialization succeeds.
        /// </summary>
        public override bool Initialize()
        {
			if (!base.Initialize())
			{
				return false;
			}

            return true;
        }
    }
}
