using System;

namespace EvidenceCenter.SearchAlgorithmEngine.AhoCorasick
{
    /// <summary>
    /// Byte pattern searched by <see cref="StringSearch"/>, identified by its id
    /// </summary>
    public sealed class Pattern
    {
        public byte[] Bytes { get; private set; }
        public Guid Id { get; private set; }

        public Pattern(byte[] bytes, Guid id)
        {
            if (null == bytes)
            {
                throw new ArgumentNullException("bytes");
            }

            Bytes = bytes;
            Id = id;
        }
    }
}
