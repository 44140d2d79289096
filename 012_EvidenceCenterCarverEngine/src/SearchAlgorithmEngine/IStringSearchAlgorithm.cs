using System.Collections.Generic;

namespace EvidenceCenter.SearchAlgorithmEngine
{
    /// <summary>
    /// Searches a set of byte patterns in a part of a buffer
    /// </summary>
    public interface IStringSearchAlgorithm
    {
        /// <summary>
        /// Finds the first pattern occurrence in data[start..start+length). Returns a result with a negative
        /// Index if nothing is found.
        /// </summary>
        StringSearchResult FindFirst(byte[] data, int start, int length);

        /// <summary>
        /// Finds all pattern occurrences in data[start..start+length), ordered by their end position.
        /// </summary>
        IEnumerable<StringSearchResult> FindAll(byte[] data, int start, int length);
    }
}
