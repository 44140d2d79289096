/*
 * Decodes raw byte arrays into typed values chosen by a SupportedConverterTypes value and an
 * endianness, and also supplies display names and hex dumps for those types. ConvertToType first
 * settles the 32- or 48-bit Unix time variant from the data length, then rejects fixed-size types
 * whose length differs from TypeSize, and then dispatches on the type. A rejected or undecodable
 * input yields string.Empty rather than an exception, while an unhandled type throws
 * NotSupportedException. The private IPv4, IPv6 and Base64 helpers each serve one case of the
 * switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Properties;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.Base.TypeConverting {
  public static class TypeConverterHelper {

    private const int doubleSize = 8;
    private const int floatSize = 4;
    private const int byteSize = 1;
    private const int shortSize = 2;
    private const int intSize = 4;
    private const int longSize = 8;

    private const int unixTimeSize = 4;
    private const int unix48TimeSize = 6;
    private const int clrDateTimeSize = 8;
    private const int dosTimeSize = 4;
    private const int oleTimeSize = 4;
    private const int fileTimeSize = 8;

    private const int iPv4Size = 4;
    private const int iPv6Size = 16;

    /// <summary>
    /// Byte length that each fixed-size type must have; string-like types have no entry, and
    /// IsNonSizedType lets them past before this lookup.
    /// </summary>
    public static Dictionary<SupportedConverterTypes, int> TypeSize = new Dictionary<SupportedConverterTypes, int> {
                                                                          {SupportedConverterTypes.UnixTimeLocal, unixTimeSize}, {SupportedConverterTypes.UnixTimeUtc, unixTimeSize},
                                                                          {SupportedConverterTypes.Unix48TimeLocal, unix48TimeSize}, {SupportedConverterTypes.Unix48TimeUtc, unix48TimeSize},
                                                                          {SupportedConverterTypes.ClrDateTime, clrDateTimeSize}, {SupportedConverterTypes.DosTime, dosTimeSize},
                                                                          {SupportedConverterTypes.OleTime, oleTimeSize}, {SupportedConverterTypes.FileTimeLocal, fileTimeSize},
                                                                          {SupportedConverterTypes.FileTimeUtc, fileTimeSize}, {SupportedConverterTypes.Double, doubleSize},
                                                                          {SupportedConverterTypes.Float, floatSize}, {SupportedConverterTypes.SignedByte, byteSize},
                                                                          {SupportedConverterTypes.SignedShort, shortSize}, {SupportedConverterTypes.SignedInt, intSize},
                                                                          {SupportedConverterTypes.SignedLong, longSize}, {SupportedConverterTypes.UnsignedByte, byteSize},
                                                                          {SupportedConverterTypes.UnsignedShort, shortSize}, {SupportedConverterTypes.UnsignedInt, intSize},
                                                                          {SupportedConverterTypes.UnsignedLong, longSize}, {SupportedConverterTypes.IPv4, iPv4Size},
                                                                          {SupportedConverterTypes.IPv6, iPv6Size}
                                                                      };

    /// <summary>
    /// Yields the same five types in this order on each enumeration.
    /// </summary>
    public static IEnumerable<SupportedConverterTypes> GetSQLiteColumnTypes() {
      yield return SupportedConverterTypes.Default;
      yield return SupportedConverterTypes.UnicodeString;
      yield return SupportedConverterTypes.AsciiString;
      yield return SupportedConverterTypes.UnixTimeLocal;
      yield return SupportedConverterTypes.UnixTimeUtc;
    }

    /// <summary>
    /// These types accept data of any length and skip the size check in ConvertToType.
    /// </summary>
    public static bool IsNonSizedType(SupportedConverterTypes type) {
      return type == SupportedConverterTypes.AsciiString ||
             type == SupportedConverterTypes.UnicodeString ||
             type == SupportedConverterTypes.Base64 || type == SupportedConverterTypes.Default;
    }

    /// <summary>
    /// Calls ToString on the converted object, so a rejected input comes back as an empty string
    /// and a DateTime in the current culture's format.
    /// </summary>
    public static string ConvertToStringByType(byte[] data, SupportedConverterTypes type, Endianness endianness) {
      return ConvertToType(data, type, endianness).ToString();
    }

    private static bool IsUnixTimeType(SupportedConverterTypes type) {
      return type == SupportedConverterTypes.UnixTimeLocal ||
             type == SupportedConverterTypes.UnixTimeUtc ||
             type == SupportedConverterTypes.Unix48TimeLocal ||
             type == SupportedConverterTypes.Unix48TimeUtc;
    }

    public static object ConvertToType(byte[] data, SupportedConverterTypes type, Endianness endianness) {

      // Must run before the size check: a 6-byte input requested as 32-bit Unix time is switched
      // to the 48-bit type, so it passes the check instead of returning empty.
      if(IsUnixTimeType(type)) {
        type = AdjustUnixTimeType(type, data);
      }

      // Four bytes requested as Double, which needs 8, return string.Empty here.
      if (!IsNonSizedType(type) && data.Length != TypeSize[type])
        return string.Empty;

      switch(type) {

        case SupportedConverterTypes.Default:
        case SupportedConverterTypes.AsciiString:
          // Little endianness reverses the whole array before decoding, so the characters come out
          // in reverse order.
          return endianness == Endianness.Little ? Encoding.ASCII.GetString(Enumerable.Reverse(data).ToArray()) : Encoding.ASCII.GetString(data);
        case SupportedConverterTypes.Double:
          return endianness == Endianness.Big ? ByteHelper.DoubleFromBE(data, 0) : ByteHelper.DoubleFromLE(data, 0);
        case SupportedConverterTypes.Float:
          return endianness == Endianness.Big ? ByteHelper.FloatFromBE(data, 0) : ByteHelper.FloatFromLE(data, 0);
        case SupportedConverterTypes.SignedByte:
          // Single-byte types ignore endianness.
          return ByteHelper.SByteFromByte(data[0]);
        case SupportedConverterTypes.SignedInt:
          return endianness == Endianness.Big ? ByteHelper.Int32FromBE(data, 0) : ByteHelper.Int32FromLE(data, 0);
        case SupportedConverterTypes.SignedLong:
          return endianness == Endianness.Big ? ByteHelper.Int64FromBE(data, 0) : ByteHelper.Int64FromLE(data, 0);
        case SupportedConverterTypes.SignedShort:
          return endianness == Endianness.Big ? ByteHelper.Int16FromBE(data, 0) : ByteHelper.Int16FromLE(data, 0);
        case SupportedConverterTypes.UnicodeString:
          // For little endianness, decodes the reversed array with Encoding.Unicode, which reads
          // UTF-16 little-endian code units.
          return endianness == Endianness.Little ? Encoding.Unicode.GetString(Enumerable.Reverse(data).ToArray()) : Encoding.Unicode.GetString(data);
        case SupportedConverterTypes.UnixTimeLocal:
          return TimeHelper.ToDateTimeLocal(endianness == Endianness.Big ? ByteHelper.Int32FromBE(data, 0) : ByteHelper.Int32FromLE(data, 0));
        case SupportedConverterTypes.UnixTimeUtc:
          return TimeHelper.ToDateTimeUtc(endianness == Endianness.Big ? ByteHelper.Int32FromBE(data, 0) : ByteHelper.Int32FromLE(data, 0));
        case SupportedConverterTypes.Unix48TimeLocal:
          // The 6-byte value is divided by 1000 and truncated to int before the conversion.
          return TimeHelper.ToDateTimeLocal((int)((endianness == Endianness.Big ? ByteHelper.LEToIntOfSize(data, 0, unix48TimeSize) : ByteHelper.BigEndianToIntOfSize(data, 0, unix48TimeSize))/1000));
        case SupportedConverterTypes.Unix48TimeUtc:
          return TimeHelper.ToDateTimeUtc((int)((endianness == Endianness.Big ? ByteHelper.LEToIntOfSize(data, 0, unix48TimeSize) : ByteHelper.BigEndianToIntOfSize(data, 0, unix48TimeSize))/1000));
        case SupportedConverterTypes.ClrDateTime:
          // DateTime.FromBinary throws ArgumentException for a value outside its range, and that
          // case becomes an empty result.
          try {
            return DateTime.FromBinary(endianness == Endianness.Big ? ByteHelper.Int64FromBE(data, 0) : ByteHelper.Int64FromLE(data, 0));
          } catch(ArgumentException) {
            return string.Empty;
          }
        case SupportedConverterTypes.FileTimeLocal:
          DateTime tDateTimeUtcFileTime;
          // The TimeHelper call reports success through its return value; on failure the result is
          // an empty string, and on success it is the DateTime.
          bool result = TimeHelper.ToDateTimeLocalFileTime(endianness == Endianness.Big ? ByteHelper.Int64FromBE(data, 0) : ByteHelper.Int64FromLE(data, 0), out tDateTimeUtcFileTime);
          return !result ? (object)string.Empty : tDateTimeUtcFileTime;
        case SupportedConverterTypes.FileTimeUtc:
          DateTime time;
          bool result2 = TimeHelper.ToDateTimeUtcFileTime(endianness == Endianness.Big ? ByteHelper.Int64FromBE(data, 0) : ByteHelper.Int64FromLE(data, 0), out time);
          return !result2 ? (object)string.Empty : time;
        // DOS and OLE times pass the size check but are not decoded, so they still return empty.
        case SupportedConverterTypes.DosTime:
          return string.Empty;
        case SupportedConverterTypes.OleTime:
          return string.Empty;
        case SupportedConverterTypes.UnsignedByte:
          return data[0];
        case SupportedConverterTypes.UnsignedInt:
          return endianness == Endianness.Big ? ByteHelper.UInt32FromBE(data, 0) : ByteHelper.UInt32FromLE(data, 0);
        case SupportedConverterTypes.UnsignedLong:
          return endianness == Endianness.Big ? ByteHelper.UInt64FromBE(data, 0) : ByteHelper.UInt64FromLE(data, 0);
        case SupportedConverterTypes.UnsignedShort:
          return endianness == Endianness.Big ? ByteHelper.UInt16FromBE(data, 0) : ByteHelper.UInt16FromLE(data, 0);
        case SupportedConverterTypes.IPv4:
          return endianness == Endianness.Little ? IPv4StringFromBytes(Enumerable.Reverse(data).ToArray()) : IPv4StringFromBytes(data);
        case SupportedConverterTypes.IPv6:
          return endianness == Endianness.Little ? IPv6StringFromBytes(Enumerable.Reverse(data).ToArray()) : IPv6StringFromBytes(data);
        case SupportedConverterTypes.Base64:
          // Bytes are reversed unless endianness is Big, then read as ASCII text.
          string base64String = Encoding.ASCII.GetString(endianness == Endianness.Big ? data : Enumerable.Reverse(data).ToArray());

          // Text that fails the shape check returns empty without a decode attempt. A decode that
          // still throws FormatException also maps to empty, and decoded bytes are read as UTF-8.
          if (!IsBase64String(base64String))
            return string.Empty;

          try {
            byte[] decoded = Convert.FromBase64String(base64String);
            return Encoding.UTF8.GetString(decoded);
          } catch(FormatException) {
            return string.Empty;
          }

        // Reached by any type value without a case above.
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Keeps the Local or Utc kind and picks the 48-bit variant only for exactly six bytes. Any
    /// other length maps to the 32-bit variant, which the size check then rejects unless the data
    /// has four bytes.
    /// </summary>
    private static SupportedConverterTypes AdjustUnixTimeType(SupportedConverterTypes type, byte[] data) {
      switch(type) {
        case SupportedConverterTypes.UnixTimeLocal:
        case SupportedConverterTypes.Unix48TimeLocal:
          return data.Length == unix48TimeSize ? SupportedConverterTypes.Unix48TimeLocal : SupportedConverterTypes.UnixTimeLocal;
        case SupportedConverterTypes.UnixTimeUtc:
        case SupportedConverterTypes.Unix48TimeUtc:
          return data.Length == unix48TimeSize ? SupportedConverterTypes.Unix48TimeUtc : SupportedConverterTypes.UnixTimeUtc;
      }
      // Only reached for a non-Unix type, which ConvertToType never passes here.
      return SupportedConverterTypes.UnixTimeUtc;
    }

    /// <summary>
    /// Returns the display name for each type from Terms; a value without a case throws
    /// NotSupportedException.
    /// </summary>
    public static string SupportedConverterTypeToString(SupportedConverterTypes type) {
      switch (type) {
        case SupportedConverterTypes.Default:
          return Terms.SupportedConverterTypeDefault;
        case SupportedConverterTypes.AsciiString:
          return Terms.SupportedConverterTypeAsciiString;
        case SupportedConverterTypes.Double:
          return Terms.SupportedConverterTypeDouble;
        case SupportedConverterTypes.Float:
          return Terms.SupportedConverterTypeFloat;
        case SupportedConverterTypes.SignedByte:
          return Terms.SupportedConverterTypeSignedByte;
        case SupportedConverterTypes.SignedInt:
          return Terms.SupportedConverterTypeSignedInt;
        case SupportedConverterTypes.SignedLong:
          return Terms.SupportedConverterTypeSignedLong;
        case SupportedConverterTypes.SignedShort:
          return Terms.SupportedConverterTypeSignedShort;
        case SupportedConverterTypes.UnicodeString:
          return Terms.SupportedConverterTypeUnicodeString;
        case SupportedConverterTypes.UnixTimeLocal:
          return Terms.SupportedConverterTypeUnixTimeLocal;
        case SupportedConverterTypes.UnixTimeUtc:
          return Terms.SupportedConverterTypeUnixTimeUtc;
        case SupportedConverterTypes.Unix48TimeLocal:
          return Terms.SupportedConverterTypeUnix48TimeLocal;
        case SupportedConverterTypes.Unix48TimeUtc:
          return Terms.SupportedConverterTypeUnix48TimeUtc;
        case SupportedConverterTypes.ClrDateTime:
          return Terms.SupportedConverterTypeClrDateTime;
        case SupportedConverterTypes.FileTimeLocal:
          return Terms.SupportedConverterTypeFileTimeLocal;
        case SupportedConverterTypes.FileTimeUtc:
          return Terms.SupportedConverterTypeFileTimeUtc;
        case SupportedConverterTypes.DosTime:
          return Terms.SupportedConverterTypeDosTime;
        case SupportedConverterTypes.OleTime:
          return Terms.SupportedConverterTypeOleTime;
        case SupportedConverterTypes.UnsignedByte:
          return Terms.SupportedConverterTypeUnsignedByte;
        case SupportedConverterTypes.UnsignedInt:
          return Terms.SupportedConverterTypeUnsignedInt;
        case SupportedConverterTypes.UnsignedLong:
          return Terms.SupportedConverterTypeUnsignedLong;
        case SupportedConverterTypes.UnsignedShort:
          return Terms.SupportedConverterTypeUnsignedShort;
        case SupportedConverterTypes.IPv4:
          return Terms.SupportedConverterTypeIPv4;
        case SupportedConverterTypes.IPv6:
          return Terms.SupportedConverterTypeIPv6;
        case SupportedConverterTypes.Base64:
          return Terms.SupportedConverterTypeBase64;
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Null and empty arrays both give an empty string.
    /// </summary>
    public static string ByteArrayToHexString(byte[] array) {
      if (array == null)
        return string.Empty;

      if (array.Length == 0)
        return string.Empty;
      
      var str = new StringBuilder(array.Length*2);
      foreach (byte t in array) {
        // Each byte becomes two lowercase hex digits plus a space, with a trailing space included:
        // {0x0A, 0xFF} gives "0a ff ".
        str.AppendFormat("{0:x2} ", t);
      }
      return str.ToString();
    }

    /// <summary>
    /// Reads the first four bytes and writes them in decimal, separated by dots.
    /// </summary>
    private static string IPv4StringFromBytes(byte[] data) {
      var sb = new StringBuilder();
      for (int i = 0; i < 3; i++) {
        sb.Append(data[i]);
        sb.Append('.');
      }
      sb.Append(data[3]);
      return sb.ToString();
    }

    /// <summary>
    /// Builds a colon-separated text from eight two-byte groups and collapses the first run of
    /// all-zero groups into a single extra colon. Groups 20-01, then six zero groups, then 00-01
    /// give "20-01::00-01".
    /// </summary>
    private static string IPv6StringFromBytes(byte[] data) {
      var isOmmited = false;
      var isCurrentlyOmmited = false;

      var sb = new StringBuilder();

      // Steps through group starts 0, 2, ... 14. A run of zero groups met while isOmmited is false
      // adds one colon in total. The first non-zero group after that run sets isOmmited, so later
      // zero groups are printed normally.
      for (int i = 0; i < 15; i += 2) {
        if (data[i] == 0 && data[i + 1] == 0 && !isOmmited) {
          if (!isCurrentlyOmmited) {
            isCurrentlyOmmited = true;
            sb.Append(':');
          }
        } else {
          if (isCurrentlyOmmited) {
            isCurrentlyOmmited = false;
            isOmmited = true;
          }
          // BitConverter.ToString writes the group's two bytes as uppercase hex pairs joined by a
          // hyphen.
          sb.Append(BitConverter.ToString(new[] {data[i], data[i + 1]}));
          sb.Append(':');
        }
      }
      // The trailing colon is removed only after a collapsed run has been closed; if no group was
      // zero, or the zero run reached the last group, the text keeps its trailing colon.
      if (isOmmited)
        sb.Remove(sb.Length - 1, 1);
      
      return sb.ToString();
    }

    /// <summary>
    /// Checks shape only: the length must be a multiple of four, the text must consist of base64
    /// characters, and only '=' padding may follow them.
    /// </summary>
    private static bool IsBase64String(string candidate) {
      int candidatesLength = candidate.Length;

      // The byteSize factors are all 1, so this reduces to length % 4 != 0.
      if ((candidatesLength*byteSize*byteSize*byteSize)%(intSize*byteSize) != 0)
        return false;

      bool base64PartEnds = false;
      for (int i = 0; i < candidatesLength; i++) {
        // Once any non-base64 character appears, it and every later character must be '='; "QQ=="
        // passes, while "Q=Q=" fails at the second Q.
        if (base64PartEnds || !IsBase64Character(candidate[i])) {
          base64PartEnds = true;
          if (!candidate[i].Equals('='))
            return false;
        }
      }
      return true;
    }

    /// <summary>
    /// '=' does not count here, so padding is what ends the data part in IsBase64String.
    /// </summary>
    private static bool IsBase64Character(char symbol) {
      return Char.IsLetterOrDigit(symbol) || symbol.Equals('+') || symbol.Equals('/');
    }
  }
}
