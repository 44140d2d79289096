using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EvidenceCenter.NativePlistParsing;
using Fennetor.IO.UFED;
using Xunit;

namespace EvidenceCenter.Tests.IO
{
    /// <summary>Plist and UFED descriptor files read by the IO layer.</summary>
    public class ParserTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test and disposes it afterwards, so each test
        /// gets its own folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "parse-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // {"count": 42, "name": "Alice", "tags": ["a", "b"], "when": 2020-01-02T03:04:05Z}
        private const string BinaryPlist =
            "YnBsaXN0MDDUAQIDBAUGBwpVY291bnRUbmFtZVR0YWdzVHdoZW4QKlVBbGljZaIICVFhUWIzQcHeypKAAAAIERccISYoLjEzNQAAAAAAAAEBAAAAAAAAAAsAAAAAAAAAAAAAAAAAAAA+";

        /// <summary>
        /// Holds the same four values as BinaryPlist, so both files must pass AssertSample. The
        /// wide test replaces the exact text "&lt;integer&gt;42&lt;/integer&gt;", so that text must
        /// stay as it is.
        /// </summary>
        private const string XmlPlist =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>\n<key>count</key><integer>42</integer>\n" +
            "<key>name</key><string>Alice</string>\n<key>tags</key><array><string>a</string><string>b</string></array>\n" +
            "<key>when</key><date>2020-01-02T03:04:05Z</date>\n</dict>\n</plist>\n";

        private static void AssertSample(object plist)
        {
            var dict = Assert.IsType<Dictionary<string, object>>(plist);
            // Equal compares boxed objects here, so 42 must come back as an int. A long 42 would
            // fail.
            Assert.Equal(42, dict["count"]);
            Assert.Equal("Alice", dict["name"]);
            Assert.Equal(new List<object> { "a", "b" }, dict["tags"]);
            // Converting to UTC lets the reader return either a UTC or a local DateTime.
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

        /// <summary>
        /// BitConverter gives the machine's byte order, which this assumes is little-endian. Take
        /// keeps the low bytes and Reverse makes them big-endian, so BigEndian(70000, 4) is 00 01
        /// 11 70. Higher bytes are dropped without warning.
        /// </summary>
        private static byte[] BigEndian(long value, int size)
        {
            var bytes = BitConverter.GetBytes(value).Take(size).ToArray();
            Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// A binary plist of {"big": 5000000000, "half": 1.5 as a 4-byte real, "list": 70,000 times 7},
        /// with 4-byte offsets and references, so the list's count takes a 4-byte int.
        /// </summary>
        private static byte[] WideBinaryPlist()
        {
            // The ASCII string marker keeps the length in its low four bits, so this only fits
            // names under 15 characters, as "big", "half" and "list" are.
            Func<string, byte[]> ascii = text => new[] { (byte)(0x50 | text.Length) }.Concat(Encoding.ASCII.GetBytes(text)).ToArray();
            var half = BitConverter.GetBytes(1.5f);
            // Binary plists store reals big-endian.
            Array.Reverse(half);
            var objects = new List<byte[]>
            {
                new byte[] { 0xD3 }.Concat(new long[] { 1, 2, 3, 4, 5, 6 }.SelectMany(r => BigEndian(r, 4))).ToArray(),
                ascii("big"), ascii("half"), ascii("list"),
                new byte[] { 0x13 }.Concat(BigEndian(5000000000, 8)).ToArray(),
                new byte[] { 0x22 }.Concat(half).ToArray(),
                new byte[] { 0xAF, 0x12 }.Concat(BigEndian(70000, 4)).Concat(Enumerable.Repeat(BigEndian(7, 4), 70000).SelectMany(r => r)).ToArray(),
                new byte[] { 0x10, 0x07 },
            };
            var file = new List<byte>(Encoding.ASCII.GetBytes("bplist00"));
            var offsets = new List<byte>();
            foreach (var item in objects)
            {
                // Each offset is taken before its object is appended, so it is the object's start
                // position, and it is written in 4 bytes.
                offsets.AddRange(BigEndian(file.Count, 4));
                file.AddRange(item);
            }
            long table = file.Count;
            file.AddRange(offsets);
            // Trailer: six unused bytes, then offset size 4 and reference size 4, matching the
            // widths used above.
            file.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 4, 4 });
            // Object count 8, top object 0, then the start of the offset table.
            file.AddRange(BigEndian(objects.Count, 8).Concat(BigEndian(0, 8)).Concat(BigEndian(table, 8)));
            return file.ToArray();
        }

        [Fact]
        public void WideIntegersFourByteRealsAndLongContainersReadWhole()
        {
            string binary = Path.Combine(folder, "wide.plist");
            File.WriteAllBytes(binary, WideBinaryPlist());
            string xml = Path.Combine(folder, "wide.xml");
            // 1099511627776 is 2^40, too big for an int, so it must come back as a long.
            File.WriteAllText(xml, XmlPlist.Replace("<integer>42</integer>", "<integer>1099511627776</integer>"));

            var dict = Assert.IsType<Dictionary<string, object>>(PlistReader.ReadPlist(binary));
            Assert.Equal(5000000000L, dict["big"]);
            // 1.5 is exact as a float, so widening it to double compares equal.
            Assert.Equal(1.5, dict["half"]);
            var list = Assert.IsType<List<object>>(dict["list"]);
            Assert.Equal(70000, list.Count);
            // The last element shows the whole list was read, and not a count cut to one or two
            // bytes.
            Assert.Equal(7, list[69999]);
            Assert.Equal(1099511627776L, ((Dictionary<string, object>)PlistReader.ReadPlist(xml))["count"]);
        }

        [Fact]
        public void UfedDescriptorListsImagesWithPartsAndHashes()
        {
            string descriptor = Path.Combine(folder, "phone.ufd");
            // Image1 and XML under [Dumps] each become an image. The [flash.bin] section lists its
            // parts, and [MD5] is keyed by the dump file name.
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
            // Parts resolve against the descriptor's folder, in p1, p2 order.
            Assert.Equal(new[] { Path.Combine(folder, "flash.bin.001"), Path.Combine(folder, "flash.bin.002") }, flash.ImageParts);
            Assert.Equal(Path.Combine(folder, "report.xml"), ufed.Images[1].Path);
            // A missing descriptor gives null, not an exception.
            Assert.Null(UfedDescriptor.Parse(Path.Combine(folder, "missing.ufd")));
        }
    }
}
