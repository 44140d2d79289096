using System;

namespace Fennetor.IO
{
	/// <summary>
	/// Interface to file information
	/// </summary>
	public interface IFileInfo : IDisposable
	{
		/// <summary>
		/// The length of file in bytes
		/// </summary>
		long Length { get; }

		/// <summary>
		/// Parent directory information
		/// </summary>
		DirectoryInfo Directory { get; }

		/// <summary>
		/// Whether if deleted or not
		/// </summary>
		bool IsDeleted { get; }

		/// <summary>
		/// Whether exist or not
		/// </summary>
		bool Exists { get; }

		/// <summary>
		/// The time the file has been deleted UTC
		/// </summary>
		DateTime DeletionTimeUtc { get; }

		/// <summary>
		/// The time that file has been backed up UTC
		/// </summary>
		DateTime BackupTimeUtc { get; }

		/// <summary>
		/// The time that file has been created UTC
		/// </summary>
		DateTime CreationTimeUtc { get; }

		/// <summary>
		/// The time that file has been modified last time UTC
		/// </summary>
		DateTime LastWriteTimeUtc { get; }

		/// <summary>
		/// The time that file has been accessed last time UTC
		/// </summary>
		DateTime LastAccessTimeUtc { get; }

		/// <summary>
		/// The last time that file has been changed last time UTC
		/// </summary>
		DateTime LastFileMetadataStatusChangeUtc { get; }

		/// <summary>
		/// The time that MFT record of that file has been created UTC
		/// </summary>
		DateTime MftCreationTimeUtc { get; }

		/// <summary>
		/// The time of last write to MFT record of that file UTC
		/// </summary>
		DateTime MftLastWriteTimeUtc { get; }

		/// <summary>
		/// The last time of last access to MFT record of that file UTC
		/// </summary>
		DateTime MftLastAccessTimeUtc { get; }

		/// <summary>
		/// The last time of last status changed in MFT record of that file UTC
		/// </summary>
		DateTime MftLastFileMetadataStatusChangeUtc { get; }

		/// <summary>
		/// Offset of file in drive [in bytes]
		/// </summary>
		ulong NativeAddress { get; }

		/// <summary>
		/// Whether read access is granted or not
		/// </summary>
		bool ReadAccessGranted { get; }

		/// <summary>
		/// Relative path of file to root directory
		/// </summary>
		string PhysicalFileLocation { get; }

		/// <summary>
		/// Full path to file
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Open file as a stream
		/// </summary>
		/// <returns>Stream</returns>
		FileStream OpenRead();

		/// <summary>
		/// Get MD5 hash of file
		/// </summary>
		byte[] GetMd5();

		/// <summary>
		/// Get SHA1 hash of file
		/// </summary>
		byte[] GetSha1();

		/// <summary>
		/// Delete file from the file system
		/// </summary>
		void Delete();

		/// <summary>
		/// Determines whether file is in use by other processes
		/// </summary>
		bool Locked { get; }

		/// <summary>
		/// Dispose immediatelly all resources holded by this instance of class
		/// </summary>
		void DisposeImmediate();
	}
}
