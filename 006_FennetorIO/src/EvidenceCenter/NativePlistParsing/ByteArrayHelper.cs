/*
 * Copies an inclusive byte range out of an array, cut short at the array's end: start 2 and end 5
 * of ten bytes gives four bytes.
 */
using System;

namespace EvidenceCenter.NativePlistParsing
{
    internal static class ByteArrayHelper
    {
        public static byte[] GetSubArray(byte[] source, int startPos, int endPos)
        {
            int length = endPos < source.Length ? endPos - startPos + 1 : source.Length - startPos;
            byte[] result = new byte[length];

            Array.ConstrainedCopy(source, startPos, result, 0, length);

            return result;
        }
    }
}
