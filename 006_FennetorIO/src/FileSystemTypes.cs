using System.IO;

namespace Fennetor.IO
{
	/// <summary>
	/// The mode in which the OS shall open the file
	/// </summary>
	public enum FileMode
	{
		/// <summary>
		/// Throws an IOException when the file already exists or has other problems with existence.
		/// Not supported in this interface implementation.
		/// </summary>
		CreateNew = 1,

		/// <summary>
		/// Creates a file even if the file doesn't exist,
		/// or replaces it on opportunity.
		/// Not supported in this interface implementation.
		/// </summary>
		Create = 2,

		/// <summary>
		/// Opens file, throws a FileNotFoundException when there is no such file
		/// </summary>
		Open = 3,

		/// <summary>
		/// If such file exists, FileMode.Open is used, otherwise FileMode.Create.
		/// Not supported in this interface implementation.
		/// </summary>
		OpenOrCreate = 4,

		/// <summary>
		/// Truncate existing file in append mode. 
		/// Not supported in this interface implementation.		
		/// </summary>
		Truncate = 5,

		/// <summary>
		/// Appends a file. Throws an IOException when the file could not be opened for some reason
		/// Not supported in this interface implementation.
		/// </summary>		
		Append = 6
	}

	/// <summary>
	/// Defines file access legal for other simultaneous accessing users.
	/// It works just like Win32 API works.
	/// </summary>
	public enum FileShare
	{
		/// <summary>
		/// Denies all other sharing access on the file. Not supported in this implementation.
		/// </summary>		
		None = 0,

		/// <summary>
		/// Allows other readers to open the file at the same time.
		/// </summary>
		Read = 0x00000001,

		/// <summary>
		/// Allows other users to write access the file.
		/// Not supported in this implementation.
		/// </summary>
		Write = 0x00000002,

		/// <summary>
		/// Simultaneous read/write/delete access is available to your file object simultaneously
		/// </summary>
		ReadWrite = Read | Write,

		/// <summary>
		/// Allows inherited file handles to open the file object by enabling their own access.
		/// Not supported in this implementation.
		/// </summary>
		Delete = 0x00000004,

		/// <summary>
		/// Allows inherited file handles to open the file object by enabling their own access.
		/// Not supported in this implementation.
		/// </summary>		
		Inheritable = 0x00000010
	}

	/// <summary>
	/// Defines file stream access level. Not supported in this implementation.
	/// </summary>
	public enum FileAccess
	{
		/// <summary>
		/// Read-only access.
		/// </summary>
		Read = 0x1,
		Write = 0x2,

		/// <summary>
		/// Using ReadWrite gives a compiler warning; it still equals Read|Write = 3.
		/// </summary>
		[System.Obsolete(
             "ReadWrite is deprecated due to inconsistent behaviour with manual filesystem parsing. Use Read or Write instead"
             )]
		ReadWrite = Read | Write
	}

	/// <summary>
	/// How far a directory search goes.
	/// </summary>
	public enum SearchOption
	{
		/// <summary>
		/// Defines search option of only-top local directory
		/// </summary>
		TopDirectoryOnly = 0,

		/// <summary>
		/// Defines search option of all directories
		/// </summary>
		AllDirectories = 0x1
	}

	/// <summary>
	/// Values 0 and 1; the shown code gives no further meaning.
	/// </summary>
	public enum Mode
	{
		Common = 0,
		Portable = 1
	}
}
