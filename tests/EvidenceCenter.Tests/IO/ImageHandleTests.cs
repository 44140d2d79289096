using System;
using System.IO;
using System.Linq;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Driver.Physical;
using Xunit;

namespace EvidenceCenter.Tests.IO
{
    /// <summary>Disk images are read as one byte stream whatever files they are stored in.</summary>
    public class ImageHandleTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "img-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Parts are named disk.001, disk.002, and so on; the concatenation of the parts is
        /// returned.
        /// </summary>
        private byte[] WriteParts(params int[] sizes)
        {
            var all = new byte[sizes.Sum()];
            new Random(3).NextBytes(all);
            int at = 0;
            for (int i = 0; i < sizes.Length; i++)
            {
                File.WriteAllBytes(Path.Combine(folder, string.Format("disk.{0:000}", i + 1)), all.Skip(at).Take(sizes[i]).ToArray());
                at += sizes[i];
            }
            return all;
        }

        [Fact]
        public void SplitRawImageReadsAcrossPartBoundaries()
        {
            var all = WriteParts(1000, 1000, 500);
            using (var image = new ImageHandle(Path.Combine(folder, "disk.001")))
            {
                Assert.True(image.Open());
                Assert.Equal(2500, image.Size());

                var buffer = new byte[1200];
                // 1,200 bytes from 900 take the last 100 of part 1, all 1,000 of part 2 and the
                // first 100 of part 3.
                Assert.Equal(900, image.Seek(900));
                Assert.Equal(1200, image.Read(buffer, 1200));
                Assert.Equal(all.Skip(900).Take(1200), buffer);

                Assert.Equal(2400, image.Seek(2400));
                // Only 100 bytes remain after 2400, so the read returns 100, not 300.
                Assert.Equal(100, image.Read(buffer, 300));
                Assert.Equal(all.Skip(2400), buffer.Take(100));
                // Seeking past the end fails with -1.
                Assert.Equal(-1, image.Seek(2501));
            }
        }

        [Fact]
        public void SplitRawImageReadsEveryPartUpToTheNineHundredNinetyNinth()
        {
            // 999 one-byte parts; .999 is the last three-digit name, and all of them are read.
            WriteParts(Enumerable.Repeat(1, 999).ToArray());
            using (var image = new ImageHandle(Path.Combine(folder, "disk.001")))
            {
                Assert.True(image.Open());
                Assert.Equal(999, image.Size());
            }
        }

        [Fact]
        public void PhysicalDriveNameReadsTheConfiguredImage()
        {
            var all = WriteParts(4096);
            var previous = Environment.GetEnvironmentVariable(PhysicalDiskSettings.DisksVariable);
            // The missing first entry gives no disk, but the existing one is still numbered by its
            // position, 1.
            Environment.SetEnvironmentVariable(PhysicalDiskSettings.DisksVariable, "/nonexistent/missing.img;" + Path.Combine(folder, "disk.001"));
            try
            {
                var disk = Fennetor.IO.DiskHelper.EnumeratePhysicalDisks().Single();
                Assert.Equal(@"\\.\PHYSICALDRIVE1", disk.DriveName);
                Assert.Equal(4096, disk.Size);
                // The drive name matches regardless of case.
                using (var image = new ImageHandle(@"\\.\PhysicalDrive1"))
                {
                    var buffer = new byte[16];
                    Assert.Equal(16, image.Read(buffer, 16));
                    Assert.Equal(all.Take(16), buffer);
                }
            }
            finally
            {
                // The variable is process-wide, so it is restored even when an assertion fails.
                Environment.SetEnvironmentVariable(PhysicalDiskSettings.DisksVariable, previous);
            }
        }

        [Fact]
        public void E01SegmentsAreReadThroughLibewf()
        {
            var data = new byte[3 * 1024 * 1024];
            new Random(5).NextBytes(data);
            string basePath = Path.Combine(folder, "evidence");
            using (var writer = new EWF.Handle())
            {
                writer.Open(new[] { basePath }, EWF.LIBEWF_ACCESS_FLAGS.LIBEWF_ACCESS_FLAG_WRITE);
                writer.SetFormat(6);
                writer.SetMediaSize((ulong)data.Length);
                // A 1 MiB segment limit for 3 MiB of data forces at least a second segment, E02.
                writer.SetMaximumSegmentSize(1024 * 1024);
                Assert.Equal(data.Length, writer.WriteBuffer(data, data.Length));
                writer.Close();
            }
            Assert.True(File.Exists(basePath + ".E02"));

            using (var image = new ImageHandle(basePath + ".E01"))
            {
                Assert.True(image.Open());
                Assert.Equal(data.Length, image.Size());
                var buffer = new byte[4096];
                // Offset 2,097,052 followed by 4,096 bytes.
                image.Seek(2 * 1024 * 1024 - 100);
                Assert.Equal(4096, image.Read(buffer, 4096));
                Assert.Equal(data.Skip(2 * 1024 * 1024 - 100).Take(4096), buffer);
            }
        }
    }
}
