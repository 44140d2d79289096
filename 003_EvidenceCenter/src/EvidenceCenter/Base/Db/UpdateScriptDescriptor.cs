/*
 * Names one schema script, marks whether it breaks compatibility, and reads its target version
 * from the file name.
 */
using System.Text.RegularExpressions;

namespace EvidenceCenter.Base.Db
{
	public sealed class UpdateScriptDescriptor
	{
		public string Filename;
		private bool breakingCompatibility;

		public UpdateScriptDescriptor(string filename, bool breakingCompatibility = false)
		{
			Filename = filename;
			this.breakingCompatibility = breakingCompatibility;
		}

		public VersionNumber GetVersion()
		{
			// Takes the second version in the name: "Upgrade__1_0_5_0__1_0_6_0.sql" gives 1.0.6,
			// and the fourth part is ignored. Any other name, such as createdb.sql, gives
			// VersionNumber.Default.
			var versionParserRx =
				new Regex(
					"^Upgrade__\\d+_\\d+_\\d+_\\d+__(?<major>\\d+)_(?<minor>\\d+)_(?<build>\\d+)_\\d+\\.sql$");
			var match = versionParserRx.Match(Filename);

			if (match.Success)
				return new VersionNumber
					       {
						       Major = int.Parse(match.Groups["major"].Value),
						       Minor = int.Parse(match.Groups["minor"].Value),
						       Build = int.Parse(match.Groups["build"].Value)
					       };

			return VersionNumber.Default;
		}

		public bool BreakingCompatibility
		{
			get
			{
				return breakingCompatibility;
			}
		}
	}
}
