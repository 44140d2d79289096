using System.Collections.Generic;
using EvidenceCenter.Acquisition.MobileImager;
using ProtoBuf;
using Xunit;

namespace EvidenceCenter.Tests.Mobile
{
    /// <summary>
    /// The options reach the worker process as protobuf.
    /// </summary>
    public class MobileImagerOptionsTests
    {
        [Fact]
        public void UntickedBackupOptionsSurviveProtobuf()
        {
            var options = new MobileImagerOptions
            {
                SourceDeviceName = "STANDIN0001",
                DeviceType = DeviceType.AndroidDevice,
                CopyApk = false,
                CopySdCard = false,
                CopySystem = true,
                PartitionPaths = new List<string> { "/dev/block/mmcblk0p1" }
            };

            var copy = Serializer.DeepClone(options);

            Assert.False(copy.CopyApk);
            Assert.False(copy.CopySdCard);
            Assert.True(copy.CopySystem);
            Assert.Equal(DeviceType.AndroidDevice, copy.DeviceType);
            Assert.Equal(options.PartitionPaths, copy.PartitionPaths);
        }
    }
}
