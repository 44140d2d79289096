using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Base;
using EvidenceCenter.CarverEngine;
using EvidenceCenter.CarverEngine.Analyzers;
using EvidenceCenter.CarverEngine.Base;
using EvidenceCenter.CarverEngine.Data;
using Xunit;

namespace EvidenceCenter.Tests.Carving
{
    /// <summary>CarveManager carves files out of a raw data source by their signatures.</summary>
    public class CarveManagerTests
    {
        private const int MiB = 1024 * 1024;
        private static readonly byte[] JpegHeader = { 0xFF, 0xD8, 0xFF, 0xE0 };
        private static readonly byte[] JpegFooter = { 0xFF, 0xD9 };
        private static readonly byte[] PdfHeader = { 0x25, 0x50, 0x44, 0x46 };

        /// <summary>Collects what every carver reports as (type, offset, length).</summary>
        private sealed class Collector : ICarverAnalyzer
        {
            public readonly List<Tuple<string, long, long>> Found = new List<Tuple<string, long, long>>();
            public void AttachProgressSender(IProgressReadingSender progressSender) { }
            public void DetachProgressSender(IProgressReadingSender diskReader) { }
            public void AttachSender(IMessageSender carver)
            {
                // Records each carver's findings in the order they are sent.
                carver.MessageSent += m => Found.Add(Tuple.Create(m.Sender.SearchedEntriesType, m.EntryOffset, m.EntryLength));
            }
        }

        /// <summary>
        /// Writes the content at its offsets into a zeroed image of the given size, then carves it
        /// with all carvers in one run.
        /// </summary>
        private static List<Tuple<string, long, long>> Carve(int size, IDictionary<long, byte[]> content, params Carver[] carvers)
        {
            var data = new byte[size];
            foreach (var part in content)
            {
                Array.Copy(part.Value, 0, data, part.Key, part.Value.Length);
            }
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, data);
                var collector = new Collector();
                using (var source = Fennetor.IO.FileStream.Create(path))
                using (var manager = new CarveManager(source, collector, new TokenBasedCancellation(new CancellationTokenSource()), new DummyLogger()))
                {
                    // Disposing the manager and the source before returning closes the file so it
                    // can be deleted.
                    Assert.False(manager.Start(carvers));
                }
                return collector.Found;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FindsJpegAndPdfIncludingAHeaderAcrossTheBlockEdge()
        {
            // The PDF header runs from 2 * MiB - 2 to 2 * MiB + 2, two bytes on each side of the
            // block edge.
            var found = Carve(5 * MiB, new Dictionary<long, byte[]>
                {
                    { 1000, JpegHeader }, { 5000, JpegFooter },
                    { 2 * MiB - 2, PdfHeader },
                },
                new HeaderFooterCarver(new[] { JpegHeader }, JpegFooter, 100000, HeaderFooterCarver.CarvingMethod.ParallelSearch) { SearchedEntriesType = "jpg" },
                new HeaderCarver(new[] { PdfHeader }, 4096, "pdf"));

            // The JPEG runs from 1000 to the footer's end at 5002, which is 4002 bytes. The PDF
            // length 4100 is the carver's 4096 plus the 4 header bytes.
            Assert.Equal(new[] { Tuple.Create("jpg", 1000L, 4002L), Tuple.Create("pdf", 2L * MiB - 2, 4100L) }, found);
        }

        [Fact]
        public void FirstFooterPairsAcrossBlocksAndNoEntryRunsPastTheEnd()
        {
            int size = 3 * MiB;
            var found = Carve(size, new Dictionary<long, byte[]>
                {
                    { 2 * MiB - 100, JpegHeader }, { 2 * MiB + 300, JpegFooter },
                    { size - 100, PdfHeader },
                },
                new HeaderFooterCarver(new[] { JpegHeader }, JpegFooter, 100000, HeaderFooterCarver.CarvingMethod.FirstFooter) { SearchedEntriesType = "jpg" },
                new HeaderCarver(new[] { PdfHeader }, 4096, "pdf"));

            // The JPEG from 2 * MiB - 100 to 2 * MiB + 302 is 402 bytes, paired across the edge.
            // The PDF starts 100 bytes before the end, so its 4100 bytes are cut to 100.
            Assert.Equal(new[] { Tuple.Create("jpg", 2L * MiB - 100, 402L), Tuple.Create("pdf", (long)size - 100, 100L) }, found);
        }

        [Fact]
        public void BlockByBlockAccumulatorGivesTheFirstBytesAtOffsetZero()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, JpegHeader.Concat(new byte[MiB]).ToArray());
                byte[] first = null;
                using (var file = Fennetor.IO.FileStream.Create(path))
                using (var source = new DataSource(file, new TokenBasedCancellation(new CancellationTokenSource()), new DummyLogger()))
                using (var accumulator = new DataAccumulator(source, new DummyLogger(), false))
                {
                    // ?? keeps the bytes of the first DataAvailable event only; offset 0 must hold
                    // the header.
                    source.DataAvailable += (s, e) => first = first ?? accumulator.GetDataCopy(0, JpegHeader.Length);
                    Assert.True(source.Start());
                }
                Assert.Equal(JpegHeader, first);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
