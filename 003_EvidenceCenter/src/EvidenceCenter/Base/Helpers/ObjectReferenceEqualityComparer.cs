namespace EvidenceCenter.Base.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Class <c>ObjectReferenceEqualityComparer</c>
    /// compares objects by their references and not there hash values.
    ///
    /// This class brings the functionality of an equality comparer to any other class.
    /// Useful for maps, where we want to store objects that are not comparable by themselves.
    /// We can only compare them by their reference.
    /// </summary>
    /// <typeparam name="T">Type under comparison.</typeparam>
    public class ObjectReferenceEqualityComparer<T> : EqualityComparer<T> where T : class
    {
        /// <summary>
        /// Created lazily on first read of Default and then reused; the lazy init is not locked, so
        /// concurrent first reads may each build one, which is harmless because instances hold no
        /// state.
        /// </summary>
        private static IEqualityComparer<T> defaultComparer;

        public static new IEqualityComparer<T> Default
        {
            get
            {
                return defaultComparer ?? (defaultComparer = new ObjectReferenceEqualityComparer<T>());
            }
        }

        public override bool Equals(T x, T y)
        {
            return ReferenceEquals(x, y);
        }

        /// <summary>
        /// Uses the identity hash rather than any GetHashCode override on T, so it agrees with
        /// ReferenceEquals and stays stable if the object's fields change.
        /// </summary>
        public override int GetHashCode(T obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
