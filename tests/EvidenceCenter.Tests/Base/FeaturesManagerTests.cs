using System.Collections.Generic;
using System.IO;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>
	/// The licence check at start-up: without a features.xml signed by the vendor (and the
	/// vendor's features.cer) the configuration is invalid and no feature is granted. Each case
	/// runs in a process whose application folder (EvidenceCenterPortablePath) is a temp folder.
	/// </summary>
	public class FeaturesManagerTests
	{
		private static string Check(string appFolder)
		{
			return ChildProgram.Run("FeaturesProbe",
				"var f = new FeaturesManager(); System.Console.Write(f.IsConfigurationValid + \"|\" + " +
				"f.HasFeature(FeaturesManager.FeatureEmails) + \"|\" + f.CustomerName + \"|\" + f.IsTrial);",
				"", new Dictionary<string, string> { { "EvidenceCenterPortablePath", appFolder } });
		}

		private static void InTempFolder(System.Action<string> test)
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				test(folder);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void WithoutAFeatureFileTheConfigurationIsInvalid()
		{
			InTempFolder(folder => Assert.Equal("False|False||True", Check(folder)));
		}

		[Fact]
		public void AnUnsignedFeatureFileGrantsNothing()
		{
			InTempFolder(folder =>
			{
				File.WriteAllText(Path.Combine(folder, "features.xml"),
					"<evidenceCenter><signature>AAAA</signature>" +
					"<feature><name>CustomerName</name><value>Someone</value></feature>" +
					"<feature><name>Emails</name><value>true</value></feature></evidenceCenter>");
				Assert.Equal("False|False||True", Check(folder));
			});
		}
	}
}
