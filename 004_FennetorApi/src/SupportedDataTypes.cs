using System.Collections.Generic;
using System.Linq;
using Fennetor.Api.Analyzers;

namespace Fennetor.Api
{
	/// <summary>
	/// Supported data types
	/// </summary>
	public static class SupportedDataTypes
	{
		/// <summary>
		/// All supported data types
		/// </summary>
		public static IList<AnalyzerInfo> Types
		{
			// A new list is built on every read, grouped by data type, ready for the Analyzer
			// constructor that takes AnalyzerInfo.
			get
			{ 
				//build list of AnalyzerType
				IList<AnalyzerInfo> resultList = new List<AnalyzerInfo>();

				//group analyzers by data type
				foreach (var group in DataTypeInfoList.GetSupportedDataTypes().GroupBy(dt => dt.DataType))
				{
					resultList.Add(new AnalyzerInfo(group.Key, group));
				}

				return resultList;
			}
		}

		/// <summary>
		/// Get analyzer from supported data types
		/// </summary>
		/// <param name="id">id of analyzer from received from <see cref="DataTypeInfo.Id"/></param>
		/// <returns>Found analyzer</returns>
		public static DataTypeInfo GetAnalyzersById(int id)
		{
			return DataTypeInfoList.GetAnalyzersById(id);
		}

		public static IList<DataTypeInfo> Analyzers
		{
			get
			{ 
				return DataTypeInfoList.GetSupportedDataTypes();
			}
		}
	}
}
