using System.IO;
using System.Xml.Serialization;
using EvidenceCenter.Acquisition.DiskImager;
using ProtoBuf;
using Xunit;

namespace EvidenceCenter.Tests.Disk
{
    /// <summary>Output file names of a disk image and how its options travel.</summary>
    public class DiskImagerHelperTests
    {
        private static DiskImagerProcessOptions Options(string destination, DiskImageWriteFormat format, bool split, long splitBytes = 0)
        {
            return new DiskImagerProcessOptions
            {
                DestinationImageFilePath = destination,
                ImageFormat = format,
                SplitOutput = split,
                SplitPartSizeBytes = splitBytes
            };
        }

        [Fact]
        public void FirstOutputFileFollowsFormatAndSplit()
        {
            Assert.Equal("/img/disk.dd", DiskImagerHelper.GetOutputFileName(Options("/img/disk.dd", DiskImageWriteFormat.Raw, false)));
            // Split Raw output replaces the extension with the first part number, .001.
            Assert.Equal("/img/disk.001", DiskImagerHelper.GetOutputFileName(Options("/img/disk.dd", DiskImageWriteFormat.Raw, true, 4 << 20)));
            // A split size left over from an earlier choice does not split while split is off.
            Assert.Equal("/img/disk.dd", DiskImagerHelper.GetOutputFileName(Options("/img/disk.dd", DiskImageWriteFormat.Raw, false, 4 << 20)));
            // The E01 extension comes back upper case even when given as .e01.
            Assert.Equal("/img/disk.E01", DiskImagerHelper.GetOutputFileName(Options("/img/disk.e01", DiskImageWriteFormat.E01, true, 4 << 20)));
            // A folder path without a file name gets the default name image.E01.
            Assert.Equal("/img/image.E01", DiskImagerHelper.GetOutputFileName(Options("/img/", DiskImageWriteFormat.E01, false)));
        }

        [Fact]
        public void RawPartsAreNumberedFromOneAndE01LeavesTheExtensionToLibewf()
        {
            // Part index 2 counts from zero and gives the third part, .003.
            Assert.Equal("/img/disk.003", DiskImagerHelper.GetOutputFileName(2, "/img", "disk.001", "disk", 1 << 21, DiskImageWriteFormat.DD));
            // For E01 the base path comes back without an extension, so libewf names the segments
            // itself.
            Assert.Equal("/img/disk", DiskImagerHelper.GetOutputFileName(2, "/img", "disk.E01", "disk", 1 << 21, DiskImageWriteFormat.E01));
        }

        [Fact]
        public void OptionsSurviveTheWizardXmlAndTheWorkerProtobuf()
        {
            // 3 << 20 is 3,145,728 bytes, 3 MiB.
            var options = Options("/img/disk.E01", DiskImageWriteFormat.E01, true, 3 << 20);
            options.SourceDiskName = @"\\.\PHYSICALDRIVE0";
            options.IsPhysicalDisk = true;
            options.HashType = HashAlgorithmType.Md5AndSha1;
            options.HashAndVerifyOutput = true;

            var xml = new XmlSerializer(typeof(DiskImagerProcessOptions));
            var text = new StringWriter();
            xml.Serialize(text, options);
            var fromXml = (DiskImagerProcessOptions) xml.Deserialize(new StringReader(text.ToString()));

            // XML first, then protobuf, the order the options pass from the wizard to the worker;
            // every asserted field must survive both.
            var stream = new MemoryStream();
            Serializer.Serialize(stream, fromXml);
            stream.Position = 0;
            var fromProto = Serializer.Deserialize<DiskImagerProcessOptions>(stream);

            Assert.Equal(DiskImageWriteFormat.E01, fromProto.ImageFormat);
            Assert.Equal(@"\\.\PHYSICALDRIVE0", fromProto.SourceDiskName);
            Assert.True(fromProto.IsPhysicalDisk && fromProto.SplitOutput && fromProto.HashAndVerifyOutput);
            Assert.Equal(3L << 20, fromProto.SplitPartSizeBytes);
            Assert.Equal(HashAlgorithmType.Md5AndSha1, fromProto.HashType);
        }
    }
}
