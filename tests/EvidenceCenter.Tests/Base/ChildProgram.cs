using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using EvidenceCenter.Base.Helpers;
using Microsoft.CSharp;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>
	/// Runs a few statements in a process of their own, for code that reads the process command
	/// line or environment. The program is compiled once per test run beside the main assembly,
	/// which it references, and prints what the statements write.
	/// </summary>
	internal static class ChildProgram
	{
		private static readonly Dictionary<string, string> compiled = new Dictionary<string, string>();

		public static string Run(string name, string mainBody, string arguments, IDictionary<string, string> environment = null)
		{
			string exe;
			lock (compiled)
			{
				if (!compiled.TryGetValue(name, out exe))
				{
					// CodeBase is the build folder; Location may be a shadow copy without the
					// assemblies the main one needs.
					string mainAssembly = new System.Uri(typeof(CommandLineHelper).Assembly.CodeBase).LocalPath;
					exe = Path.Combine(Path.GetDirectoryName(mainAssembly), name + ".exe");
					var parameters = new CompilerParameters(new[] { mainAssembly, "System.dll", "System.Xml.dll" }, exe) { GenerateExecutable = true };
					var result = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
						"class P { static void Main(string[] args) { " + mainBody + " } }");
					Assert.False(result.Errors.HasErrors, result.Errors.Count > 0 ? result.Errors[0].ToString() : "");
					compiled.Add(name, exe);
				}
			}
			var info = new ProcessStartInfo(exe, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
			if (environment != null)
				foreach (var pair in environment)
					info.EnvironmentVariables[pair.Key] = pair.Value;
			using (var process = Process.Start(info))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}
	}
}
