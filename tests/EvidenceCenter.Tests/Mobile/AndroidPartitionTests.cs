using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidPhone;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootAcquisition;
using Xunit;

namespace EvidenceCenter.Tests.Mobile
{
    /// <summary>
    /// The partition tree a rooted phone reports, as the dd options dialog gets it.
    /// </summary>
    [Collection("StandInPhone")]
    public class AndroidPartitionTests
    {
        [Fact]
        public void NamesFromProcMtdReachPartitionsPastNine()
        {
            var files = Enumerable.Range(1, 11).Select(i => { var f = Path.GetTempFileName(); File.WriteAllBytes(f, new byte[1024 * i]); return f; }).ToList();
            try
            {
                using (var usb = new PhoneOnUsb(o =>
                {
                    o.Rooted = true;
                    o.Table = PartitionTable.Mtd;
                    o.Partitions.AddRange(files.Select((f, i) => new KeyValuePair<string, string>("part" + (i + 1), f)));
                }))
                using (var device = usb.FindDevice())
                {
                    var disk = device.GetAndroidPartitionTable().Single();

                    Assert.Equal("/dev/block/mmcblk0", disk.FilePath);
                    Assert.Equal(11, disk.ChildrenPartitions.Count);
                    Assert.All(disk.ChildrenPartitions, p => Assert.Equal("part" + p.FilePath.Substring("/dev/block/mmcblk0p".Length), p.Name));
                    Assert.Equal(11 * 1024, disk.ChildrenPartitions.Single(p => p.Name == "part11").Size);
                }
            }
            finally
            {
                files.ForEach(File.Delete);
            }
        }

        [Fact]
        public void NamesWithDigitRunsLongerThanAnIntSortByNumber()
        {
            var names = new List<string> { "IMG_20130101000000", "IMG_9", "IMG_20121231235959" };
            names.Sort(new AndroidDeviceHelper.AlphaNumericComparer());
            Assert.Equal(new[] { "IMG_9", "IMG_20121231235959", "IMG_20130101000000" }, names);
        }

        [Fact]
        public void PhoneWithoutPartitionsGivesAnEmptyTable()
        {
            using (var usb = new PhoneOnUsb(o => o.Rooted = true))
            using (var device = usb.FindDevice())
            {
                Assert.Empty(device.GetAndroidPartitionTable());
            }
        }
    }
}
