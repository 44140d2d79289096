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
					// The test's base folder, not the assembly's Location, which may be a shadow copy
					// without the assemblies the main one needs.
					string mainAssembly = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(CommandLineHelper).Assembly.Location));
					exe = Path.Combine(Path.GetDirectoryName(mainAssembly), name + ".exe");
					string ioAssembly = Path.Combine(Path.GetDirectoryName(mainAssembly), "Fennetor.IO.dll");
					var parameters = new CompilerParameters(new[] { mainAssembly, ioAssembly, "System.dll", "System.Xml.dll", "System.Data.dll" }, exe) { GenerateExecutable = true };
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
				var output = process.StandardOutput.ReadToEndAsync();
				if (!process.WaitForExit(60000))
				{
					process.Kill();
					Assert.Fail(name + " did not finish within a minute");
				}
				return output.Result;
			}
		}
	}
}
