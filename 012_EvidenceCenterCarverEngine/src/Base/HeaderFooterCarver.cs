using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.CarverEngine;
using EvidenceCenter.CarverEngine.Data;

namespace EvidenceCenter.CarverEngine.Base
{
    /// <summary>
    /// This class is a carver with a special ability to find pairs of header and footer in data. It stores all headers and if it
    /// receives a footer, all the headers are combined with this footer accoss the maxLength boundary and messages are sent.
    /// </summary>
    public class HeaderFooterCarver
        : Carver
    {
        protected IList<Byte[]> Headers;
        protected Byte[] Footer;
        readonly CarvingMethod method;
        readonly Int64 maxLength;
        readonly IList<Int64> headerOffsets = new List<Int64>();
        private static readonly Encoding signaturesEncoding = Encoding.UTF8;

        private HeaderFooterCarver(Int64 maxLength, CarvingMethod method) :
            base(new List<Byte[]>())
        {
            // Zero or negative lengths are rejected, because AreOffsetsCompatible would then never
            // accept a pair.
            if (0 >= maxLength)
            {
                throw new ArgumentException("Argument should be positive", "maxLength");
            }

            this.maxLength = maxLength;
            this.method = method;
        }

        /// <summary>
        /// Carver receives headers and footers strings in our native encoding, converts it to UTF-8 and initializes signatures
        /// </summary>        
        /// <param name="headers">Headers signatures</param>
        /// <param name="footer">Footer signature</param>
        /// <param name="maxLength">Maximum length of file to be assembled after a footer is found</param>
        /// <param name="method">Method of searching header-footer pairs via parallel search when all the headers are checked agains every footer
        /// or waiting for footer, when all the headers just are stored</param>
        public HeaderFooterCarver(IEnumerable<String> headers, String footer, Int64 maxLength, CarvingMethod method)
            : this(headers.Select(header => signaturesEncoding.GetBytes(header)), signaturesEncoding.GetBytes(footer),
                   maxLength, method)
        {
        }

        public HeaderFooterCarver(IEnumerable<Byte[]> headers, Byte[] footer, Int64 maxLength, CarvingMethod method)
            : this(maxLength, method)
        {
            this.Headers = headers.ToList();
            this.Footer = footer;
        }

        protected override IEnumerable<Byte[]> GetSignatures()
        {
            var result = new List<Byte[]>(Headers);
            // In FirstFooter mode, only headers are searched here. The footer is found later by
            // scanning the awaited data.
            if (CarvingMethod.ParallelSearch == method)
            {
                result.Add(Footer);
            }

            return result;
        }

        protected override void OnSignatureFound(DataRequest request)
        {
            if (CarvingMethod.ParallelSearch == method)
            {
                SignatureFoundParallel(request);
            }
            else
            { //we found either a beginning of the header or a footer, so in both cases reset a global state and wait for a footer
                request.Reset(request.Length, maxLength, OnContentFound);
                SendDataRequest(request);
            }
        }

        protected virtual void SignatureFoundParallel(DataRequest request)
        {
            var offset = request.Offset;
            var data = accumulator.GetDataCopy(offset, request.Length);            
            // Each match is classified by comparing its bytes with every header. A header takes
            // precedence over the footer if both match.
            if (Headers.Any(header => EvidenceCenter.Base.Helpers.ByteArrayHelper.MemCmp(header, data, header.Length) == 0))
            { //carver receives a header offset and stores it
                headerOffsets.Add(request.Offset);
                return;
            }               
     
            //if the footer has arrived
            if (headerOffsets.Any() && EvidenceCenter.Base.Helpers.ByteArrayHelper.MemCmp(data, Footer, Footer.Length) == 0)
            {
                // Find a best pair
                foreach (var headerOffset in headerOffsets.Where(headerOffset => AreOffsetsCompatible(headerOffset, offset)))
                { //we are not checking all those headers, that we got before the footer, so the list might consume a lot of ram
                    // The length runs from the header to the end of the footer. For example, a
                    // header at 100 and a footer at 400 of length 2 give 302.
                    SendMessage(headerOffset, offset + Footer.Length - headerOffset);
                }
                headerOffsets.Clear();
            }
        }

        /// <summary>
        /// Checks that footerOffset is greater than headerOffset to not to send extremely long files
        /// </summary>
        /// <param name="headerOffset">Header offset</param>
        /// <param name="footerOffset">Footer offset</param>
        /// <returns>True if offset with a given full offset may be send to Unallocated processor</returns>
        protected Boolean AreOffsetsCompatible(Int64 headerOffset, Int64 footerOffset)
        {
            // Both bounds are strict: the footer must come after the header and lie less than
            // maxLength bytes from it.
            return footerOffset > headerOffset && footerOffset - headerOffset < maxLength;
        }

        /// <summary>
        /// Finds a footer when the block with a potential footer is available in data source
        /// </summary>
        /// <param name="request">Request starting after a found header</param>
        private void OnContentFound(DataRequest request)
        {
            // Runs after maxLength bytes following the header are available. The returned data may
            // be null if the range is outside the cache.
            var data = accumulator.GetDataCopy(request.Offset, request.Length);
            var position = SearchSignature(Footer, data, 0);

            if (position < 0)
                return;

            // Trims the awaited span to end just after the footer. For example, CompleteLength
            // 1004 (header 4 + 1000), data of 1000 bytes, footer at 300 with length 2, gives 1004
            // - 700 + 2 = 306.
            var dataLength = request.CompleteLength - (data.Length- position) + Footer.Length;
            var newData = accumulator.GetDataCopy(request.StartOffset, dataLength);

            if (IsValidEntry(newData))
            {
                SendMessage(request.StartOffset, dataLength);
            }
        }

        /// <summary>
        /// This hook lets subclasses reject a candidate entry. It receives the bytes from the
        /// header start through the footer, which may be null.
        /// </summary>
        protected virtual Boolean IsValidEntry(Byte[] entry) {
            return true;
        }

        public enum CarvingMethod
        {
            /// <summary>
            /// All the headers and all the footers are searched in a parallel style, using SignatureSearcher (Aho-Corasick search). If
            /// you have multiple headers, which may be interleaved with each other, prefer this parameter
            /// </summary>
            ParallelSearch,
            /// <summary>
            /// Searches all the headers first without looking for the footer. After a footer, searches from the beginning
            /// of the lastest header to it's end
            /// </summary>
            FirstFooter
        }
    }
}
