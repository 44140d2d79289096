/*
 * Protobuf-serializable message carrying a device's current backup status; MessageType is the key
 * the imager worker passes along with it.
 */
using ProtoBuf;
using System;

namespace EvidenceCenter.Acquisition.MobileImager
{
    [ProtoContract]
    class DeviceBackupStatus
    {
        public const string MessageType = "DeviceBackupStatus";

        [ProtoMember(1)]
        public DeviceBackupStatusValue CurrentStatus;

        /// <summary>
        /// The parameterless constructor lets protobuf-net create an instance before filling
        /// CurrentStatus from field 1.
        /// </summary>
        public DeviceBackupStatus() { }
        public DeviceBackupStatus(DeviceBackupStatusValue currentStatus)
        {
            this.CurrentStatus = currentStatus;
        }

        public override string ToString()
        {
            return String.Format("{0} (CurrentStatus: {1})", GetType().FullName, CurrentStatus);
        }

    }
}
