using System;

namespace Fennetor.IO
{
	/// <summary>
	/// Type of device
	/// </summary>
	public enum DeviceKind
	{
		/// <summary>
		/// Logical drive
		/// </summary>
		Logical,

		/// <summary>
		/// Physical drive
		/// </summary>
		Physical
	}

	/// <summary>
	/// Detailed device or image type. Numbers are fixed and out of order, so never renumber; the
	/// next free value is 47.
	/// </summary>
	public enum DeviceType
	{
		Fixed = 0,
		Removable = 1,
		E01 = 2,
		RAM = 3,
		DD = 4,
		Unsupported = 5,
		SingleFolder = 6,
		AFF = 7,
		UFED = 8,
		Hiberfil = 9,
		Pagefile = 10,
		LocalLogical = 11,
		LocalPhysical = 12,
		VDI = 13,
		DMG = 14,
		LX01 = 15,

		/// <summary>
		/// RAM image types run 16 to 21, then continue at 38 to 41.
		/// </summary>
		RamWindows7X86 = 16,
		RamWindows7X86_64 = 17,

		/// <summary>
		/// As in OsRamImgTypeEnum, the 64-bit Windows 10 values do not follow build order.
		/// </summary>
		RamWindows10X86_14393 = 38,
		RamWindows10X86_15063 = 41,
		RamWindows10X86_14393_64 = 39,
		RamWindows10X86_15063_64 = 40,

		RamLinuxArm = 18,
		RamLinuxX86 = 19,
		RamLinuxX86_64 = 20,
		RamLinuxX86Pae = 21,
		ITunesBackup = 22,
		NtfsMetafile = 23,
		Vhd = 24,
		Xva = 25,
		UFEDLogical = 26,
		FreeSpace = 27,
		UfedXml = 28,
		Ab = 29,
		Blackberry = 30,
		ITunesBackupEncrypted = 31,
		WelrafenImage = 32,
		ITunes10 = 33,
		ITunes10Encrypted = 34,
		L01 = 35,
		Ex01 = 36,
		AD1 = 37,

		/// <summary>
		/// Physical copy of a device (e.g. a phone's full dump)
		/// </summary>
		PhysicalCopy = 42,

		/// <summary>
		/// Device read through MTP
		/// </summary>
		Mtp = 43,

		/// <summary>
		/// Device read live (e.g. a phone)
		/// </summary>
		Device = 44,

		/// <summary>
		/// Folder of the host file system
		/// </summary>
		Folder = 45,

		/// <summary>
		/// Single file of the host file system
		/// </summary>
		File = 46
	}

	/// <summary>
	/// Structure contains basic information about device
	/// </summary>
	public struct LogicalDiskInfo
	{
		/// <summary>
		/// Name of device, usually may be a drive letter or absolute path to image
		/// </summary>
		public string DiskName;

		/// <summary>
		/// Disk size in bytes
		/// </summary>
		public long DiskSize;

		/// <summary>
		/// Type of device, logical or physical
		/// </summary>
		public DeviceKind DeviceKind;

		/// <summary>
		/// More detailed device type
		/// </summary>
		public DeviceType DeviceType;
	}
}
