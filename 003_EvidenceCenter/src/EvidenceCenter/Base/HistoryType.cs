namespace EvidenceCenter.Base
{
	/// <summary>
	/// Kind of history an analyzer extracts; FeaturesManager decides by it whether the analysis is
	/// licensed.
	/// </summary>
	public enum HistoryType
	{
		AllSupportedIM,
		SkypeEmoticonAnalysis,
		OtherChat,
		InstantMessages,
		Urls,
		InternetHistory,
		Email,
		Mails,
		WinMail,
		POP3Mail,
		Attachments,
		Images,
		Videos,
		Document,
		Passwords,
		WindowsLoginLog,
		NetworkTraffic,
		AppData,
		PlistFiles,
		PrefFiles,
		UnknownFileType,
		MsSqlDatabases,
		MyFilesTree,
		MyMailFilesTree,
		Carving,
		CloudCommerce,
		DatabaseContents,
		FileActivity,
		FileSharing,
		GeolocationData,
		RecentlyUsedPrograms,
		SystemFiles
	}
}
