using System.IO;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>
	/// The switches (-trace, --embedded, --config=...) are read from the process command line, so
	/// each case runs a program with its own arguments.
	/// </summary>
	public class CommandLineHelperTests
	{
		/// <summary>
		/// Prints the --config value, whether -trace is present, and the embedded mode, joined by
		/// '|'. A missing value prints as nothing.
		/// </summary>
		private static string Switches(string arguments)
		{
			return ChildProgram.Run("CommandLineProbe",
				"System.Console.Write(EvidenceCenter.Base.Helpers.CommandLineHelper.GetParameterValue(\"--config\") + \"|\" + " +
				"EvidenceCenter.Base.Helpers.CommandLineHelper.HasParameter(\"-trace\") + \"|\" + " +
				"EvidenceCenter.Base.Helpers.EmbeddedHelper.EmbeddedMode);", arguments);
		}

		private static string EmbeddedConfig(string arguments)
		{
			return ChildProgram.Run("EmbeddedConfigProbe",
				"var c = EvidenceCenter.Base.Helpers.EmbeddedHelper.GetEmbeddedConfig(); " +
				"System.Console.Write(c == null ? \"null\" : c.PipeName + \"|\" + c.OutputPath + \"|\" + c.SelectedAnalyzers.Length);", arguments);
		}

		[Fact]
		public void ReadsTheValueAfterTheFirstEqualsSign()
		{
			// Only the first '=' splits, so the later '=' stays in the path.
			Assert.Equal("/tmp/a=b/bec.xml|False|True", Switches("--embedded \"--config=/tmp/a=b/bec.xml\""));
		}

		[Fact]
		public void MatchesSwitchesWholeIgnoringCaseAndGivesNoValueForABareSwitch()
		{
			// -TRACE matches without regard to case; a bare --config has an empty value.
			Assert.Equal("|True|False", Switches("-TRACE --config"));
			// Switches that only start with a known name do not count.
			Assert.Equal("|False|False", Switches("-traced --embeddedX"));
		}

		[Fact]
		public void EmbeddedModeReadsTheAnalysisConfigurationOnlyWhenSwitchedOn()
		{
			string config = Path.GetTempFileName();
			try
			{
				File.WriteAllText(config,
					"<Configuration pipe-name=\"p1\" temp-path=\"/tmp/t\" output-path=\"/tmp/o\">" +
					"<Analyzers><DataTypeInfo id=\"3\" data-type=\"0\" /></Analyzers><DataPath>/img.dd</DataPath></Configuration>");
				Assert.Equal("p1|/tmp/o|1", EmbeddedConfig("--embedded \"--config=" + config + "\""));
				// The config file exists but is ignored without --embedded.
				Assert.Equal("null", EmbeddedConfig("\"--config=" + config + "\""));
				// A missing file gives null rather than an exception.
				Assert.Equal("null", EmbeddedConfig("--embedded --config=/nonexistent.xml"));
			}
			finally
			{
				File.Delete(config);
			}
		}
	}
}
