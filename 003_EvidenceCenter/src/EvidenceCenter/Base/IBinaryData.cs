/*
 * Describes a byte range as a settable 64-bit offset and length.
 */
using System;

namespace EvidenceCenter.Base
{
    public interface IBinaryData
    {
        Int64 Offset { get; set; }
        Int64 Length { get; set; }
    }
}
