using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using EvidenceCenter.Base.Helpers;
using Microsoft.CSharp;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>
	/// The switches (-trace, --embedded, --config=...) are read from the process command line, so
	/// each case runs a small program with its own arguments.
	/// </summary>
	public class CommandLineHelperTests
	{
		/// <summary>Compiled once per test run beside the main assembly, which it loads.</summary>
		private static readonly System.Lazy<string> probe = new System.Lazy<string>(() =>
		{
			string helperAssembly = typeof(CommandLineHelper).Assembly.Location;
			string exe = Path.Combine(Path.GetDirectoryName(helperAssembly), "CommandLineProbe.exe");
			var parameters = new CompilerParameters(new[] { helperAssembly }, exe) { GenerateExecutable = true };
			var result = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
				"class P { static void Main() { System.Console.Write(" +
				"EvidenceCenter.Base.Helpers.CommandLineHelper.GetParameterValue(\"--config\") + \"|\" + " +
				"EvidenceCenter.Base.Helpers.CommandLineHelper.HasParameter(\"-trace\")); } }");
			Assert.False(result.Errors.HasErrors);
			return exe;
		});

		private static string RunWithArguments(string arguments)
		{
			string exe = probe.Value;
			var info = new ProcessStartInfo(exe, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
			using (var process = Process.Start(info))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		[Fact]
		public void ReadsTheValueAfterTheFirstEqualsSign()
		{
			Assert.Equal("/tmp/a=b/bec.xml|False", RunWithArguments("--embedded \"--config=/tmp/a=b/bec.xml\""));
		}

		[Fact]
		public void MatchesSwitchesWholeIgnoringCaseAndGivesNoValueForABareSwitch()
		{
			Assert.Equal("|True", RunWithArguments("-TRACE --config"));
			Assert.Equal("|False", RunWithArguments("-traced"));
		}
	}
}
