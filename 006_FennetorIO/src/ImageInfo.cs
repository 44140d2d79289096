/*
 * Byte order values and internal image format codes.
 */
namespace Fennetor.IO
{
	public enum Endian
	{
		LittleEndian = 0,

		BigEndian = 1
	}

	internal enum ImageType
	{
		Auto = 0x0,
		/// <summary>
		/// Values from here to AD1 are single bits from 0x1 to 0x80000, while Unsupported is
		/// 0xFFFF.
		/// </summary>
		Dd = 0x0001,
		DdMultiPart = 0x0002,
		Aff = 0x0004,
		Afd = 0x0008,
		Afm = 0x0010,
		AffAny = 0x0020,
		E01 = 0x0040,
		Ex01 = 0x0080,
		Lx01 = 0x0100,
		Vmdk = 0x0200,
		Vdi = 0x0400,
		Dmg = 0x0800,
		Zlib = 0x1000,
		ITunes = 0x2000,
		Vhd = 0x4000,
		Xva = 0x8000,
		Ufed = 0x10000,
		ITunes10 = 0x20000,
		L01 = 0x40000,
		AD1 = 0x80000,
		Unsupported = 0xFFFF
	}
}
