/*
 * Carves fixed-size entries: each signature match is pushed past the signature by the configured
 * length, and once the accumulator holds those bytes a message reports the match offset and total
 * length.
 */
using System;
using System.Collections.Generic;

using EvidenceCenter.CarverEngine.Data;


namespace EvidenceCenter.CarverEngine.Base
{
    public class HeaderCarver
        : Carver
    {
        private long length;

        public HeaderCarver(IEnumerable<Byte[]> signatures, Int64 length)
            : this(signatures, length, string.Empty)
        {
        }

        public HeaderCarver(IEnumerable<Byte[]> signatures, Int64 length, string searchedEntriesType)
            : base(signatures)
        {
            this.SearchedEntriesType = searchedEntriesType;
            this.length = length;
        }

        /// <summary>
        /// Example: a 4-byte signature at 100 with length 1000 becomes a request at 104 for 1000
        /// bytes; StartOffset stays 100 and CompleteLength becomes 1004.
        /// </summary>
        protected override void OnSignatureFound(DataRequest request)
        {
            // Set new searching offset and drop off all the saved header data.
            request.Reset(request.Length, this.length, OnContentFound);
            SendDataRequest(request);
        }

        private void OnContentFound(DataRequest request)
        {
            SendMessage(request.StartOffset, request.CompleteLength);
        }
    }
}
