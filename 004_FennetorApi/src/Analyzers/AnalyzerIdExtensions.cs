using Fennetor.Api;
using Fennetor.Api.Analyzers;

namespace Fennetor.Core.Enumeration
{
    /// <summary>
    /// Looks analyzers up by their catalogue id.
    /// </summary>
    public static class AnalyzerIdExtensions
    {
        /// <summary>
        /// Same as <see cref="SupportedDataTypes.GetAnalyzersById"/>: null for an unknown id.
        /// </summary>
        public static DataTypeInfo GetAnalyzersById(this int id)
        {
            return SupportedDataTypes.GetAnalyzersById(id);
        }
    }
}
