/*
 * Result of a profile search: the found profile, plus the empirics used and any warnings.
 */
using System.Collections.Generic;

public interface IHistorySearchResult
{
	IProfile Profile { get; }
	IList<string> EmpiricsUsed { get; }
	IList<string> Warnings { get; }
}
