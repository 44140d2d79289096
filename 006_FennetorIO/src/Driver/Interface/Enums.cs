using System;
using System.Runtime.InteropServices;

namespace Fennetor.IO.Driver.Interface
{
	/// <summary>
	/// Types of filesystem
	/// </summary>
	public enum FileSystemType
	{
		/// <summary>
		/// Not supported
		/// </summary>
		NotSupported = -1,

		/// <summary>
		/// NTFS
		/// </summary>
		NTFS = 0x00000001,

		/// <summary>
		/// FAT12
		/// </summary>
		FAT12 = 0x00000002,

		/// <summary>
		/// FAT16
		/// </summary>
		FAT16 = 0x00000004,

		/// <summary>
		/// FAT32
		/// </summary>
		FAT32 = 0x00000008,

		/// <summary>
		/// BSD
		/// </summary>
		BSD = 0x00000010,

		/// <summary>
		/// FFS1B
		/// </summary>
		FFS1B = 0x00000020,

		/// <summary>
		/// UFS2
		/// </summary>
		UFS2 = 0x00000040,

		/// <summary>
		/// EXT2
		/// </summary>
		Ext2 = 0x00000080,

		/// <summary>
		/// EXT3
		/// </summary>
		Ext3 = 0x00000100,

		/// <summary>
		/// Swap space
		/// </summary>
		Swap = 0x00000200,

		/// <summary>
		/// Raw device
		/// </summary>
		Raw = 0x00000400,

		/// <summary>
		/// ISO 9660 file system
		/// </summary>
		Iso9660 = 0x00000800,

		/// <summary>
		/// Macintosh OSX
		/// </summary>
		HFS = 0x00001000,

		/// <summary>
		/// ExtFAT
		/// </summary>
		ExtFAT = 0x00002000,

		/// <summary>
		/// LogicalImager L01 image
		/// </summary>
		L01 = 0x00004000,

		/// <summary>
		/// YAFFS2
		/// </summary>
		Yaffs2 = 0x00008000,

		/// <summary>
		/// EXT4
		/// </summary>
		Ext4 = 0x00010000,

		/// <summary>
		/// NTFS compressed
		/// </summary>
		NtfsCtr = 0x00020000,

		/// <summary>
		/// TAR archive
		/// </summary>
		Tar = 0x00040000,

		/// <summary>
		/// Android Backup image
		/// </summary>
		Ab = 0x00080000,

		/// <summary>
		/// LX01 image logical
		/// </summary>
		Lx01 = 0x00100000,

		/// <summary>
		/// iTunes backup
		/// </summary>
		ITunes = 0x00200000,

		/// <summary>
		/// Separate bit from ITunes, so each format has its own flag.
		/// </summary>
		ITunes10 = 0x00400000,

		/// <summary>
		/// Highest defined bit; new types must take a free higher bit to keep values distinct.
		/// </summary>
		AD1 = 0x00800000
	}

	/// <summary>
	/// This interface is a layer of abstraction of data storage, container of data.
	/// It stores metadata and bytes. It can operate with any data as:
	/// files, disks, floppies, cd/dvd. Also, it can access to any custom source of data
	/// by implementing of this interface.
	/// </summary>
	public interface IDataSource : IDisposable
	{
		/// <summary>
		/// Read data from datasource into buffer.
		/// </summary>
		/// <param name="buffer">Destination buffer</param>
		/// <param name="count">Count of bytes to read</param>
		/// <returns>
		/// Returns count of bytes that have been read, or -1 if reading failed.
		/// If returns lesser value than 'count' - reading has been interrupted.
		/// </returns>
		int Read(byte[] buffer, int count);

		/// <summary>
		/// Seek to specified offset in datasource container.
		/// </summary>
		/// <param name="offset">Offset</param>
		/// <returns>Computed offset from zero</returns>
		long Seek(long offset);

		/// <summary>
		/// Return size of datasource container in bytes
		/// </summary>
		/// <returns>Size in bytes</returns>
		long Size();

		/// <summary>
		/// Return current position of cursor in datasource
		/// </summary>
		long Position { get; }

		/// <summary>
		/// Open datasource container
		/// </summary>
		bool Open();
	}

	/// <summary>
	/// Options passed to fileWalk2 program to perform different ways of listing
	/// files in a file system.
	/// </summary>
	public enum FileWalkFlagEnum
	{
		/// <summary>
		/// Zero value means to use default characteristics.
		/// </summary>
		None = 0,

		/// <summary>
		/// Process slack space instead of regular files (best with -a flag)
		/// </summary>
		Slack = 0x01,

		/// <summary>
		/// Sparse file writing disabled
		/// </summary>
		NoSparse = 0x8
	}
}

namespace Fennetor.IO
{
	/// <summary>
	/// Determines volume system type
	/// </summary>
	public enum VolumeSystemType
	{
		/// <summary>
		/// Invalid volume system
		/// </summary>
		Unknown,

		/// <summary>
		/// DOS partition table
		/// </summary>
		DOS,

		/// <summary>
		/// BSD disklabels
		/// </summary>
		BSD,

		/// <summary>
		/// SUN volume table
		/// </summary>
		SUN,

		/// <summary>
		/// MAC partition table
		/// </summary>
		MAC,

		/// <summary>
		/// GUID Partition Table (GPT)
		/// </summary>
		GPT,

		/// <summary>
		/// PC-98 partition table
		/// </summary>
		PRC
	}

	/// <summary>
	/// Various flags that describe the attribute of partition
	/// </summary>
	public enum VolumePartitionFlag
	{
		/// <summary>
		/// Single-bit flags that can be combined.
		/// </summary>
		Allocated = 1,
		Unallocated = 2,
		Metadata = 4,
		/// <summary>
		/// All equals Allocated, Unallocated and Metadata together (1|2|4 = 7); it does not include
		/// ProcessMemory.
		/// </summary>
		All = 7,
		/// <summary>
		/// Outside All, so a filter set to All does not match process memory.
		/// </summary>
		ProcessMemory = 8
	}
}

namespace Fennetor.IO.Driver.Interface
{
	/// <summary>
	/// This structure represent partition in volume system
	/// storing information about it's placement, allocation, and name.
	/// </summary>
	[Serializable]
	public struct VolumePartitionInfo
	{
		/// <summary>
		/// Starting location of partition in volume system (in blocks)
		/// </summary>
		public ulong start;

		/// <summary>
		/// Length of partition in volume system (in blocks)
		/// </summary>
		public ulong len;

		/// <summary>
		/// Description of partition
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
		public string desc;

		/// <summary>
		/// Address of the table this partition is in (if applicable)
		/// </summary>
		public byte table_num;

		/// <summary>
		/// Address of the slot in the table (if applicable)
		/// </summary>
		public byte slot_num;

		/// <summary>
		/// User defined address (if applicable)
		/// </summary>
		public uint addr;

		/// <summary>
		/// Attribute of partition, either allocated, unallocated or metadata
		/// </summary>
		public VolumePartitionFlag flags;
	}

	/// <summary>
	/// Volume system layout filled in by native code; field order and sizes fix the marshalled
	/// layout.
	/// </summary>
	[Serializable]
	public struct VolumeInfo
	{
		/// <summary>
		/// Fixed array size for marshalling; at most 256 partitions, and unused entries stay in the
		/// array.
		/// </summary>
		private const int VOLUME_COUNT_LIMIT = 256;

		/// <summary>
		/// Partition information on volume system
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = VOLUME_COUNT_LIMIT)]
		public VolumePartitionInfo[] volumePartitions;

		/// <summary>
		/// Type of volume system
		/// </summary>
		public VolumeSystemType vstype;

		/// <summary>
		/// Byte offset to start of volume system in image
		/// </summary>
		public ulong offset;

		/// <summary>
		/// Size of volume system blocks
		/// </summary>
		public uint block_size;

		/// <summary>
		/// Endianness type either little or big
		/// </summary>
		public int endian;
	}
}
