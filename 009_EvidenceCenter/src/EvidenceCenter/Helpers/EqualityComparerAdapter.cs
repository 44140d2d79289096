using System;
using System.Collections.Generic;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Equality comparer made of an equality function and a hash function.
    /// </summary>
    internal sealed class EqualityComparerAdapter<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> equals;
        private readonly Func<T, int> hashCode;

        /// <summary>
        /// Both functions must agree: values equal under equals need the same hashCode, or
        /// hash-based collections miss matches. Nulls go straight to them.
        /// </summary>
        public EqualityComparerAdapter(Func<T, T, bool> equals, Func<T, int> hashCode)
        {
            this.equals = equals;
            this.hashCode = hashCode;
        }

        public bool Equals(T x, T y)
        {
            return equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return hashCode(obj);
        }
    }
}
