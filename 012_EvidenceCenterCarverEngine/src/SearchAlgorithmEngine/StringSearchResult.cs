using EvidenceCenter.SearchAlgorithmEngine.AhoCorasick;

namespace EvidenceCenter.SearchAlgorithmEngine
{
    /// <summary>
    /// One pattern occurrence found by an <see cref="IStringSearchAlgorithm"/>
    /// </summary>
    public struct StringSearchResult
    {
        /// <summary>
        /// Result meaning that nothing has been found
        /// </summary>
        public static readonly StringSearchResult Empty = new StringSearchResult(-1, null);

        /// <summary>
        /// Index of the first pattern byte in the searched buffer, -1 if nothing has been found
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Found pattern
        /// </summary>
        public Pattern Keyword { get; private set; }

        public StringSearchResult(int index, Pattern keyword)
            : this()
        {
            Index = index;
            Keyword = keyword;
        }
    }
}
