/*
 * XML settings that Analyzer writes for Evidence Center: three attributes, an Analyzers array and
 * a DataPath element.
 */
using System.Xml.Serialization;
using Fennetor.Api.Analyzers;

namespace Fennetor.Api
{
	/// <summary>
	/// Configuration of the analysis process
	/// </summary>
	[XmlRoot("Configuration")]
	public sealed class ProcessConfiguration
	{
		[XmlAttribute("pipe-name")]
		public string PipeName;

		[XmlAttribute("temp-path")]
		public string TempPath;

		[XmlAttribute("output-path")]
		public string OutputPath;

		[XmlArray("Analyzers")]
		public DataTypeInfo[] SelectedAnalyzers;

		public string DataPath;
	}
}
