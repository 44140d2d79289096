using System;
using System.Collections.Generic;
using System.IO;
using EvidenceCenter.NativePlistParsing;
using Fennetor.IO.UFED;
using Xunit;

namespace EvidenceCenter.Tests.IO
{
    /// <summary>Plist and UFED descriptor files read by the IO layer.</summary>
    public class ParserTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "parse-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // {"count": 42, "name": "Alice", "tags": ["a", "b"], "when": 2020-01-02T03:04:05Z}
        private const string BinaryPlist =
            "YnBsaXN0MDDUAQIDBAUGBwpVY291bnRUbmFtZVR0YWdzVHdoZW4QKlVBbGljZaIICVFhUWIzQcHeypKAAAAIERccISYoLjEzNQAAAAAAAAEBAAAAAAAAAAsAAAAAAAAAAAAAAAAAAAA+";

        private const string XmlPlist =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>\n<key>count</key><integer>42</integer>\n" +
            "<key>name</key><string>Alice</string>\n<key>tags</key><array><string>a</string><string>b</string></array>\n" +
            "<key>when</key><date>2020-01-02T03:04:05Z</date>\n</dict>\n</plist>\n";

        private static void AssertSample(object plist)
        {
            var dict = Assert.IsType<Dictionary<string, object>>(plist);
            Assert.Equal(42, dict["count"]);
            Assert.Equal("Alice", dict["name"]);
            Assert.Equal(new List<object> { "a", "b" }, dict["tags"]);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc), ((DateTime)dict["when"]).ToUniversalTime());
        }

        [Fact]
        public void BinaryAndXmlPlistsGiveTheSameValues()
        {
            string binary = Path.Combine(folder, "a.plist");
            File.WriteAllBytes(binary, Convert.FromBase64String(BinaryPlist));
            string xml = Path.Combine(folder, "b.plist");
            File.WriteAllText(xml, XmlPlist);

            AssertSample(PlistReader.ReadPlist(binary));
            AssertSample(PlistReader.ReadPlist(xml));
        }

        [Fact]
        public void UfedDescriptorListsImagesWithPartsAndHashes()
        {
            string descriptor = Path.Combine(folder, "phone.ufd");
            File.WriteAllText(descriptor,
                "[General]\r\nVendor=Acme\r\nModel=X1\r\nExtractionType=Physical\r\nCustom=1\r\n" +
                "[Dumps]\r\nImage1=flash.bin\r\nXML=report.xml\r\n" +
                "[Image1]\r\nName=Flash\r\nBlocks=2048\r\n" +
                "[flash.bin]\r\np1=flash.bin.001\r\np2=flash.bin.002\r\nPartsCount=2\r\n" +
                "[MD5]\r\nflash.bin=abc123\r\n");

            var ufed = UfedDescriptor.Parse(descriptor);

            Assert.Equal("Acme", ufed.Vendor);
            Assert.Equal("X1", ufed.Model);
            Assert.Equal(UfedExtractionType.Physical, ufed.ExtractionType);
            Assert.Equal("1", ufed.GeneralOptions["Custom"]);
            Assert.Equal(2, ufed.Images.Count);
            var flash = ufed.Images[0];
            Assert.Equal("Flash", flash.ImageName);
            Assert.Equal(2048, flash.Blocks);
            Assert.Equal("abc123", flash.Md5);
            Assert.Equal(new[] { Path.Combine(folder, "flash.bin.001"), Path.Combine(folder, "flash.bin.002") }, flash.ImageParts);
            Assert.Equal(Path.Combine(folder, "report.xml"), ufed.Images[1].Path);
            Assert.Null(UfedDescriptor.Parse(Path.Combine(folder, "missing.ufd")));
        }
    }
}
