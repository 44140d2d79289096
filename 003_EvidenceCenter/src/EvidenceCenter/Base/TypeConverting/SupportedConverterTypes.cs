/*
 * Lists byte orders and the data types a converter can decode, from integers and floats to
 * strings, several timestamp formats, IP addresses and Base64.
 */
namespace EvidenceCenter.Base.TypeConverting
{
	public enum Endianness
	{
		BigEndian,
		LittleEndian,
		/// <summary>
		/// Big and Little are aliases holding the same values as BigEndian and LittleEndian, so
		/// either name compares equal.
		/// </summary>
		Big = BigEndian,
		Little = LittleEndian
	}

	public enum SupportedConverterTypes
	{
		/// <summary>
		/// Default is 0, so an unset field of this type reads as Default.
		/// </summary>
		Default,
		SignedByte,
		UnsignedByte,
		SignedShort,
		UnsignedShort,
		SignedInt,
		UnsignedInt,
		SignedLong,
		UnsignedLong,
		Float,
		Double,
		UnicodeString,
		AsciiString,
		UnixTimeLocal,
		UnixTimeUtc,
		Unix48TimeLocal,
		Unix48TimeUtc,
		ClrDateTime,
		DosTime,
		FileTimeLocal,
		FileTimeUtc,
		OleTime,
		IPv4,
		IPv6,
		Base64
	}
}
