using System;

namespace Fennetor.IO.Driver
{
	/// <summary>
	/// Type of requested file
	/// </summary>
	public enum FileType
	{
		/// <summary>
		/// Unknown type of file
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Regular file
		/// </summary>
		File = 1,

		/// <summary>
		/// Directory
		/// </summary>
		Directory = 2,

		/// <summary>
		/// Pipe
		/// </summary>
		Pipe = 3,

		/// <summary>
		/// Character device
		/// </summary>
		CharacterDevice = 4,

		/// <summary>
		/// Block device
		/// </summary>
		BlockDevice = 5,

		/// <summary>
		/// Symlink
		/// </summary>
		SymbolicLink = 6,

		/// <summary>
		/// Socket
		/// </summary>
		Socket = 8,

		/// <summary>
		/// Whiteout
		/// </summary>
		Whiteout = 9,

		/// <summary>
		/// System file
		/// </summary>
		System = 10
	}

	/// <summary>
	/// Options of file allocation
	/// </summary>
	public enum FileAllocationType
	{
		/// <summary>
		/// Allocated
		/// </summary>
		Allocated = 0x01,

		/// <summary>
		/// Deleted
		/// </summary>
		Deleted = 0x02,

		/// <summary>
		/// Used once
		/// </summary>
		UsedOnce = 0x04,

		/// <summary>
		/// Unused
		/// </summary>
		NotUsed = 0x08,

		/// <summary>
		/// Compressed
		/// </summary>
		Compressed = 0x10,

		/// <summary>
		/// Orphan 
		/// </summary>
		Orphan = 0x20
	}

	/// <summary>
	/// Type of EWF media (bios information)
	/// </summary>
	public enum EwfMediaType
	{
		/// <summary>
		/// Removable disk
		/// </summary>
		RemobableDisk = 0x00,

		/// <summary>
		/// Fixed disk
		/// </summary>
		FixedDisk = 0x01,

		/// <summary>
		/// Optical disk
		/// </summary>
		OpticalDisk = 0x03,

		/// <summary>
		/// Single files
		/// </summary>
		SingleFiles = 0x0E,

		/// <summary>
		/// RAM
		/// </summary>
		RAM = 0x10
	}

	/// <summary>
	/// Media flags for EWF
	/// </summary>
	[Flags]
	public enum EwfMediaFlags
	{
		/// <summary>
		/// No flags
		/// </summary>
		None = 0x0,

		/// <summary>
		/// Image media flag
		/// </summary>
		Image = 0x01,

		/// <summary>
		/// Physical drive
		/// </summary>
		Physical = 0x02,

		/// <summary>
		/// Fastblock tableau write blocker
		/// </summary>
		FastblockTableauWriteBlocker = 0x04,

		/// <summary>
		/// Tableau writeblocker
		/// </summary>
		TableauWriteBlocker = 0x08
	}

	/// <summary>
	/// Level of EWF compression
	/// </summary>
	public enum EwfCompressionLevel
	{
		/// <summary>
		/// No compression
		/// </summary>
		NoCompression = 0,

		/// <summary>
		/// Fast compression
		/// </summary>
		FastCompression = 1,

		/// <summary>
		/// Best compression
		/// </summary>
		BestCompression = 2
	}

	/// <summary>
	/// Compression flag either no flag, EB compression, or empty pattern compression
	/// </summary>
	public enum EwfCompressionFlag
	{
		/// <summary>
		/// No compression flag
		/// </summary>
		None = 0,

		/// <summary>
		/// Empty block compression 
		/// </summary>
		UseEmptyBlockCompression = 1,

		/// <summary>
		/// Empty pattern compression
		/// </summary>
		UsePatternFillCompression = 2
	}

	/// <summary>
	/// File formats of EWF image
	/// </summary>
	public enum EwfFormat
	{
		/// <summary>
		/// Unknown format
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// EnCase 1 format
		/// </summary>
		Encase1 = 1,

		/// <summary>
		/// EnCase 2 format
		/// </summary>
		Encase2 = 2,

		/// <summary>
		/// EnCase 3 format
		/// </summary>
		Encase3 = 3,

		/// <summary>
		/// EnCase 4 format
		/// </summary>
		Encase4 = 4,

		/// <summary>
		/// EnCase 5 format
		/// </summary>
		Encase5 = 5,

		/// <summary>
		/// EnCase 6 format
		/// </summary>
		Encase6 = 6,

		/// <summary>
		/// Smart video format
		/// </summary>
		Smart = 14,

		/// <summary>
		/// FTK format
		/// </summary>
		Ftk = 15,

		/// <summary>
		/// Logical file volume format
		/// </summary>
		Lvf = 16,

		/// <summary>
		/// Linen 5 format
		/// </summary>
		Linen5 = 37,

		/// <summary>
		/// Linen 6 format
		/// </summary>
		Linen6 = 38,

		/// <summary>
		/// EWF lowercase format
		/// </summary>
		Ewf = 112,

		/// <summary>
		/// EWF uppercase format
		/// </summary>
		Ewfx = 113
	}

	/// <summary>
	/// Operating system and architecture of a memory image. Values are exchanged with native code,
	/// so numbers must stay as they are. Windows entries are not in numeric order, and the 64-bit
	/// Windows 10 builds have the lower value.
	/// </summary>
	public enum OsRamImgTypeEnum
	{
		OS_RAM_IMG_TYPE_UNKNOWN = 0,
		OS_RAM_IMG_TYPE_WINDOWS_7_X86 = 624,
		OS_RAM_IMG_TYPE_WINDOWS_7_X86_64 = 625,
		OS_RAM_IMG_TYPE_WINDOWS_10_X86_14393 = 657,
		OS_RAM_IMG_TYPE_WINDOWS_10_X86_15063 = 659,
		OS_RAM_IMG_TYPE_WINDOWS_10_X86_64_14393 = 656,
		OS_RAM_IMG_TYPE_WINDOWS_10_X86_64_15063 = 658,
		/// <summary>
		/// Linux values are in hex, 0x210 to 0x213, so they are 528 to 531.
		/// </summary>
		OS_RAM_IMG_TYPE_LINUX_X86 = 0x210,
		OS_RAM_IMG_TYPE_LINUX_X86_PAE = 0x211,
		OS_RAM_IMG_TYPE_LINUX_X86_64 = 0x212,
		OS_RAM_IMG_TYPE_LINUX_ARM = 0x213
	}
}
