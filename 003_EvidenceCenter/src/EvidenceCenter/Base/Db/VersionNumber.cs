/*
 * Three-part schema version compared Major first, then Minor, then Build. Default, with every part
 * set to -1, marks a version that could not be read.
 */
namespace EvidenceCenter.Base.Db
{
	public struct VersionNumber
	{
		public int Major;
		public int Minor;
		public int Build;

		public static VersionNumber Default = new VersionNumber {Major = -1, Minor = -1, Build = -1};

		public static VersionNumber Zero = new VersionNumber {Major = 0, Minor = 0, Build = 0};

		/// <summary>
		/// True only when ver1 is strictly later: 2.0.0 is later than 1.9.9, while 1.2.3 is not
		/// later than itself.
		/// </summary>
		public static bool IsLater(VersionNumber ver1, VersionNumber ver2)
		{
			if (ver1.Major > ver2.Major)
				return true;

			if ((ver1.Major == ver2.Major) && (ver1.Minor > ver2.Minor))
				return true;

			return (ver1.Major == ver2.Major) && (ver1.Minor == ver2.Minor) && (ver1.Build > ver2.Build);
		}

		public bool IsLater(VersionNumber ver2)
		{
			return IsLater(this, ver2);
		}

		public bool IsDefault
		{
			get
			{
				return (Major == Default.Major) && (Minor == Default.Minor) && (Build == Default.Build);
			}
		}

		public override string ToString()
		{
			return string.Format("{0}.{1}.{2}", Major, Minor, Build);
		}
	}
}
