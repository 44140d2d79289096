/*
 * Declares the analyzer contract: it finds profiles on a disk through two SearchProfiles overloads
 * and FinalizeFolder, extracts history from a found profile with GetHistory, and exposes progress,
 * status and cancellation.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;

public interface IAnalyzer : IObservableProgress, Fennetor.Core.IAnalyzer
{
	IEnumerable<IHistorySearchResult> SearchProfiles(IDisk disk, DirectoryInfo folderToSearch, IList<string> knownFiles, int curLevel, IList<IProfile> knownProfiles, ITaskLogger taskLogger);
	IEnumerable<IHistorySearchResult> SearchProfiles(IDisk disk, DirectoryInfo directory, FileInfo fileToCheck, IList<string> knownFiles, int curLevel, IList<IProfile> knownProfiles, ITaskLogger taskLogger);
	IEnumerable<IHistorySearchResult> FinalizeFolder(IDisk disk, DirectoryInfo folder, int level);
	bool ProfileIsFolder();
	
	HistoryType HistoryType { get; }
	int ClientType { get; }

	/// <summary>
	/// Reads the history data of a profile that an earlier search returned.
	/// </summary>
	void GetHistory(IProfile profile, ITaskLogger taskLogger);
	
	TaskStatus Status { get; }
	ICancelable CancelSource { get; set; }

	int DataTypeInfoId { get; set; }
}
