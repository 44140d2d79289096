/*
 * Compares byte arrays by content so they can act as keys in hashed collections; two nulls are
 * equal, and a null never equals an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Base.Helpers
{
    public class ByteArrayComparer : IEqualityComparer<byte[]>
    {
        public static readonly ByteArrayComparer Comparer = new ByteArrayComparer();

        public bool Equals(byte[] left, byte[] right)
        {
            if (left == null || right == null)
            {
                return left == right;
            }
            return left.SequenceEqual(right);
        }

        public int GetHashCode(byte[] key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            // Sums the bytes, so arrays holding the same bytes in any order hash alike, e.g. {1,2}
            // and {2,1} both give 3.
            return key.Sum(b => b);
        }
    }
}
