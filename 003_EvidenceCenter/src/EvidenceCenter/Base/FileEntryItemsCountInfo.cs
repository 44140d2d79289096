namespace EvidenceCenter.Base
{
	/// <summary>
	/// class to accumulate the number of file entries and folders
	/// </summary>
	public class FileEntryItemsCountInfo
	{
		/// <summary>
		/// Both counts are public and mutable, so TotalCount is recomputed on every read.
		/// </summary>
		public long FilesCount;
		public long FoldersCount;
		/// <summary>
		/// is determined by whether it was determined that folders are counted (since there can be a lot of folders and counting them can take some time)
		/// </summary>
		public bool HasFolders;

		/// <summary>
		/// The sum is not checked for overflow, so it wraps if both counts approach long.MaxValue.
		/// </summary>
		public long TotalCount
		{
			get { return FilesCount + FoldersCount; }
		}

		public FileEntryItemsCountInfo(long filesCount, long foldersCount, bool hasFolders)
		{
			FilesCount = filesCount;
			FoldersCount = foldersCount;
			HasFolders = hasFolders;
		}
		public FileEntryItemsCountInfo(long filesCount, long foldersCount)
		{
			FilesCount = filesCount;
			FoldersCount = foldersCount;
			// This overload infers HasFolders, so an explicit count of zero folders reads as
			// "folders not counted".
			HasFolders = foldersCount > 0;
		}
	}
}
