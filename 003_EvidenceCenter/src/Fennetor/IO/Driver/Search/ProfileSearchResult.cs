using System.Collections.Generic;

namespace Fennetor.IO.Driver.Search
{
	
	
	/// <summary>
	/// Bundles a found profile with the reasons it was identified and any warnings raised during
	/// the search.
	/// </summary>
	public class ProfileSearchResult : IHistorySearchResult
	{
		public IProfile Profile { get; private set; }

		
		[System.Obsolete("ProfileSearchHeuristic should be used instead")]
		public IList<string> EmpiricsUsed { get; private set; }

		public IList<string> Warnings { get; private set; }
		
		/// <summary>
		/// Result of executing profile search
		/// </summary>
		/// <param name="profile">profile found</param>
		/// <param name="empiricsUsed">Why profile was identified</param>
		public ProfileSearchResult(IProfile profile, IList<string> empiricsUsed, IList<string> warnings)
		{
			Profile = profile;
			EmpiricsUsed = empiricsUsed;
			Warnings = warnings;
		}

		/// <summary>
		/// Result of excuting profile search
		/// </summary>
		/// <param name="profile">profile found</param>
		/// <param name="empiricsUsed">Why profile was identified</param>
		public ProfileSearchResult(IProfile profile, IList<string> empiricsUsed)
			: this(profile, empiricsUsed, null)
		{}

		/// <summary>
		/// Wraps the single reason in a one-item list; Warnings is left null here, same as the
		/// two-argument constructor.
		/// </summary>
		public ProfileSearchResult(IProfile profile, string empiricsUsed)
		{
			Profile = profile;
			EmpiricsUsed = new List<string> {empiricsUsed};
		}
	}
}
