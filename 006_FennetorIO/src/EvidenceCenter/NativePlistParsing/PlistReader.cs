/*
 * Reads a property list from a path, file, stream or byte array into plain .NET objects:
 * Dictionary<string, object>, List<object>, string, int or long, double, bool and byte[]. Each
 * static entry point builds a private reader, which detects XML or binary format from the first
 * eight bytes unless the caller names the type. ReadPlist then rewinds the stream and dispatches
 * to the XML walker or the binary decoder. The binary path reads the 32-byte trailer, then the
 * object data and the offset table, and resolves object references recursively. Parsing failures
 * are logged when a logger is configured and come back as null rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Text;
using System.IO;
using Fennetor.IO;
using FileStream = Fennetor.IO.FileStream;
using FileMode = Fennetor.IO.FileMode;
using FileAccess = Fennetor.IO.FileAccess;
using FileShare = Fennetor.IO.FileShare;
using FileInfo = Fennetor.IO.FileInfo;
using Stream = System.IO.Stream;
using SeekOrigin = System.IO.SeekOrigin;

namespace EvidenceCenter.NativePlistParsing
{
    public class PlistReader : IDisposable
    {
        #region Fields

        /// <summary>
        /// Owned by the reader: Dispose releases it, including a stream the caller passed to
        /// ReadBinaryPlist.
        /// </summary>
        private Stream plistStream;
        private readonly PlistType type;
        /// <summary>
        /// A 1 GiB cap, checked before allocating any buffer whose size comes from the file.
        /// </summary>
        private const int maxSupportedPlistSize = 1073741824;
        /// <summary>
        /// References currently being decoded on the recursion path; meeting one again while it is
        /// still here means a cycle, and it decodes to null instead of recursing forever.
        /// </summary>
        private readonly HashSet<int> objRefsInProgress = new HashSet<int>();

        /// <summary>
        /// Key of the one-entry dictionary that represents a binary UID object.
        /// </summary>
        const string cfUID = "CF$UID";
        enum ErrorCode
        {
            Success,
            SeekError,
            ReadError,
            CorruptedData,
            TooBigAllocationSize
        }
        #endregion

        #region Properties

        private long PlistLength
        {
            // -1 when there is no stream; Length is read on every access, so the stream must
            // support it.
            get { return plistStream == null ? -1 : plistStream.Length; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Opens the file for reading while still letting others read and write it.
        /// </summary>
        private PlistReader(string path, PlistType type = PlistType.Auto)
            : this(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), type)
        {
        }

        private PlistReader(FileInfo fInfo, PlistType type = PlistType.Auto)
            : this(fInfo.OpenRead(), type)
        {
        }

        private PlistReader(Stream plistStream, PlistType type = PlistType.Auto)
        {
            this.plistStream = plistStream;
            this.type = type;
            // Auto means detect: the type is sniffed from the stream and stays Auto if detection
            // fails, which ReadPlist then rejects.
            if (type == PlistType.Auto)
            {
                this.type = GetPlistType(this.plistStream);
            }
        }

        #endregion
        /// <summary>
        /// Read on every use and may be null, so each log call checks it first.
        /// </summary>
        private Fennetor.IO.Driver.IIoLogger Logger
        {
            get { return Configuration.Logger; }
        }
        #region Static methods

        private static PlistType GetPlistType(byte[] data)
        {
            // Fewer than eight bytes cannot hold the binary magic, so the type counts as
            // undetected.
            if (data == null || data.Length < 8)
            {
                return PlistType.Auto;
            }

            // BitConverter reads the bytes in host order; on a little-endian host the constant is
            // those eight ASCII bytes with the first one lowest.
            var magic = BitConverter.ToInt64(data, 0);
            if (magic == 0x30307473696C7062) // "bplist00"
            {
                return PlistType.Binary;
            }
            // XML is recognised only when the very first byte is '<', so a byte-order mark or
            // leading whitespace leaves the type Auto.
            return ('<'.Equals((char)data[0]))
                       ? PlistType.Xml
                       : PlistType.Auto;
        }

        private static PlistType GetPlistType(Stream stream)
        {

            // Detection rewinds to the start and leaves the stream eight bytes in; ReadPlist seeks
            // back to zero before parsing.
            if (stream == null || stream.Seek(0, SeekOrigin.Begin) != 0)
            {
                return PlistType.Auto;
            }

            byte[] potentialMagicBytes = new byte[8];

            // A read that returns fewer than eight bytes, as with a shorter file, leaves the type
            // undetected.
            if (stream.Read(potentialMagicBytes, 0, potentialMagicBytes.Length) != potentialMagicBytes.Length)
            {
                return PlistType.Auto;
            }

            return GetPlistType(potentialMagicBytes);
        }


        /// <summary>
        /// Errors from opening the file are not caught here; only detection and parsing failures
        /// become null.
        /// </summary>
        public static object ReadPlist(string path, PlistType type = PlistType.Auto)
        {

            using (var readerr = new PlistReader(path, type))
                {
                    return readerr.ReadPlist();
                }


        }

        /// <summary>
        /// The caller's stream is disposed along with the reader, so it cannot be used after this
        /// call.
        /// </summary>
        public static object ReadBinaryPlist(Stream stream)
        {

            using (var readerr = new PlistReader(stream, PlistType.Binary))
                {
                    return readerr.ReadPlist();
                }


        }

        /// <summary>
        /// The type is forced to Binary with no magic check, so any data of at least 32 bytes is
        /// decoded as a binary plist.
        /// </summary>
        public static object ReadBinaryPlist(byte[] data)
        {
            using (var memoryStream = new Fennetor.IO.MemoryStream(data))
            using (var reader = new PlistReader(memoryStream, PlistType.Binary))
                {
                    return reader.ReadPlist();
                }

        }

        public static object ReadPlist(FileInfo fileInfo, PlistType type = PlistType.Auto)
        {
            // A null or missing file yields null without opening anything.
            if (fileInfo == null || !fileInfo.Exists)
            {
                return null;
            }

            using (PlistReader reader = new PlistReader(fileInfo, type))
                {
                    return reader.ReadPlist();
                }

        }

        #endregion

        #region Local methods

        private object ReadPlist()
        {
            // Null after Dispose, which clears the stream.
            if (plistStream == null)
            {
                return null;
            }

            if (type == PlistType.Auto)
            {
                if (Logger != null)
                    Logger.LogMessage("PList type were not detected");
                return null;
            }

            // Rewinds past the eight bytes that type detection consumed.
            if (plistStream.Seek(0, SeekOrigin.Begin) != 0)
            {
                if (Logger != null)
                    Logger.Trace("Cannot seek in PList file");
                return null;
            }

            // Any exception from either parser, such as malformed XML or an unsupported node, is
            // logged here and turned into a null result.
            try
            {
                
                    switch (type)
                    {
                        case PlistType.Binary:
                            return ReadBinary();

                        case PlistType.Xml:
                            // A null resolver stops XmlDocument from fetching DTDs or external
                            // entities named in the file.
                            XmlDocument xml = new XmlDocument() { XmlResolver = null };
                            xml.Load(plistStream);
                            return ReadXml(xml);

                        default:
                            return null;
                    }
                
                
            }
            catch (Exception ex)
            {
                if (Logger != null)
                    Logger.LogError("PList unexpected problem occured", ex);

                return null;
            }
        }


        private static object ReadXml(XmlDocument xml)
        {
            // Takes the root element's first child as the value. Default loading drops whitespace,
            // but a comment in that position reaches Parse as "#comment" and makes it throw.
            return Parse(xml.DocumentElement.ChildNodes[0]);
        }

        private object ReadBinary()
        {
            // A binary plist needs at least its 32-byte trailer, so anything shorter yields null.
            if (PlistLength < 32)
            {
                //its not Plist 
                return null;
            }

            //Read Trailer
            long trailerOffset = PlistLength - 32;
            byte[] trailer = new byte[32];
            ErrorCode errCode = SeekAndRead(plistStream, trailerOffset, 32, trailer);
            if (errCode != ErrorCode.Success)
            {
                ProccessError(errCode);
                return null;
            }

            //Parse Trailer
            int offsetByteSize;
            int objRefSize;
            long offsetTableOffset;
            int rootObjectRef;
            errCode = ParseTrailer(trailer, out offsetByteSize, out objRefSize, out offsetTableOffset, out rootObjectRef);
            if (errCode != ErrorCode.Success)
            {
                ProccessError(errCode);
                return null;
            }

            // Sizes must be positive and offsets must lie within the file; any violation counts as
            // corrupted data.
            if (offsetByteSize <= 0 || objRefSize <= 0 || offsetTableOffset < 0 || offsetTableOffset > PlistLength || rootObjectRef < 0 || rootObjectRef > PlistLength)
            {
                ProccessError(ErrorCode.CorruptedData);
                return null;
            }

            //Read Offset Table
            int offsetTableBytesCount = (int)(PlistLength - offsetTableOffset - trailer.Length);
            int offsetByteSizeInt = (int)offsetTableOffset;

            if (offsetByteSizeInt > maxSupportedPlistSize)
            {
                ProccessError(ErrorCode.TooBigAllocationSize);
                return null;
            }

            // Holds the object data, from byte zero up to the offset table; it is passed to
            // ParseBinary as the object table.
            byte[] offsetTableBytes = new byte[offsetByteSizeInt];
            errCode = SeekAndRead(plistStream, 0, offsetByteSizeInt, offsetTableBytes);
            if (errCode != ErrorCode.Success)
            {
                ProccessError(errCode);
                return null;
            }

            if (offsetTableBytesCount > maxSupportedPlistSize)
            {
                ProccessError(ErrorCode.TooBigAllocationSize);
                return null;
            }

            // Holds the raw offset table, whose entries are offsetByteSize bytes wide, for
            // ParseOffsetTable to convert; ParseBinary then starts from the trailer's root
            // reference.
            byte[] objectTableBytes = new byte[offsetTableBytesCount];
            errCode = SeekAndRead(plistStream, offsetTableOffset, offsetTableBytesCount, objectTableBytes);
            if (errCode != ErrorCode.Success)
            {
                ProccessError(errCode);
                return null;
            }

            //Parse table 
            int[] offsetTable = ParseOffsetTable(objectTableBytes, offsetByteSize);

            //Parse Plist
            return ParseBinary(offsetTable, offsetTableBytes, rootObjectRef, objRefSize, false);


        }

        private void ProccessError(ErrorCode errorCode)
        {

            // Only seek and read failures are logged; corrupted data and oversize cases return
            // null silently.
            if (errorCode == ErrorCode.SeekError || errorCode == ErrorCode.ReadError)
            {
                if (Logger != null)
                    Logger.LogError("Unexpected error in PListReader");
            }
        }

        /// <summary>
        /// Succeeds only when the seek lands exactly on the offset and a single Read returns every
        /// requested byte. The read uses plistStream, which is also the stream every caller here
        /// passes.
        /// </summary>
        private ErrorCode SeekAndRead(Stream stream, long offsetToSeek, int lengthToRead, byte[] buffer)
        {
            if (stream.Seek(offsetToSeek, SeekOrigin.Begin) != offsetToSeek)
                return ErrorCode.SeekError;


            if (plistStream.Read(buffer, 0, lengthToRead) != lengthToRead)
                return ErrorCode.ReadError;

            return ErrorCode.Success;
        }


        private static Dictionary<string, object> ParseDictionary(XmlNode node)
        {
            var childNodes = node.ChildNodes;
            // Children must alternate key and value, so an odd count throws before any pair is
            // read.
            if (childNodes.Count % 2 != 0)
            {
                throw new DataMisalignedException("Dictionary elements must have an even number of child nodes");
            }

            var dict = new Dictionary<string, object>();

            for (int i = 0; i < childNodes.Count; i += 2)
            {
                var keyNode = childNodes[i];
                var valueNode = childNodes[i + 1];

                if (keyNode.Name != "key")
                {
                    throw new ApplicationException("expected a key node");
                }

                var result = Parse(valueNode);

                // A value that parses to null, such as a <null/> element, drops its key from the
                // dictionary.
                if (result != null)
                {
                    // Add throws on a repeated key, and ReadPlist turns that into a null result
                    // for the whole plist.
                    dict.Add(keyNode.InnerText, result);
                }
            }

            return dict;
        }

        private static List<object> ParseArray(XmlNode node)
        {

            var array = new List<Object>();

            foreach (var childNode in node.ChildNodes)
            {
                var result = Parse((XmlNode)childNode);
                // Null entries are skipped, so later elements shift down; binary arrays keep their
                // nulls.
                if (result != null)
                {
                    array.Add(result);
                }
            }

            return array;
        }

        private static object Parse(XmlNode node)
        {
            switch (node.Name)
            {
                case "dict":
                    return ParseDictionary(node);
                case "array":
                    return ParseArray(node);
                case "string":
                    return node.InnerText;
                case "integer":
                    // Text outside the long range throws, which ends the whole read with null.
                    return IntOrLong(Convert.ToInt64(node.InnerText, NumberFormatInfo.InvariantInfo));
                case "real":
                    // Invariant culture parses the decimal point the same way on every machine
                    // locale.
                    return Convert.ToDouble(node.InnerText, NumberFormatInfo.InvariantInfo);
                case "false":
                    return false;
                case "true":
                    return true;
                case "null":
                    return null;
                case "date":
                    return XmlConvert.ToDateTime(node.InnerText, XmlDateTimeSerializationMode.Utc);
                case "data":
                    return Convert.FromBase64String(node.InnerText);
            }

            // Any other element name, comments included, throws and ends the whole read with null.
            throw new ApplicationException(String.Format("Plist Node `{0}' is not supported", node.Name));
        }

        /// <summary>
        /// Takes a little-endian number of any width and returns it with at least minBytes bytes,
        /// trimming high zero bytes down to minBytes and padding missing ones with zeros, so
        /// BitConverter can read it. For [02, 01] with minBytes 4 the result is [02, 01, 00, 00],
        /// read as 258. The caller's array is left reversed.
        /// </summary>
        private static byte[] RegulateNullBytes(byte[] value, int minBytes)
        {
            Array.Reverse(value);
            var bytes = new List<Byte>(value);
            // The index never advances, so each pass looks at the current highest-order byte and
            // removes it while it is zero and more than minBytes remain.
            for (int i = 0; i < bytes.Count; i--, i++)
            {
                if (bytes[i] != 0 || bytes.Count <= minBytes)
                {
                    break;
                }
                bytes.Remove(bytes[i]);

            }
            if (bytes.Count < minBytes)
            {
                int dif = minBytes - bytes.Count;
                for (var i = 0; i < dif; ++i)
                {
                    bytes.Insert(0, 0);
                }
            }

            value = bytes.ToArray();
            Array.Reverse(value);
            return value;
        }

        private ErrorCode ParseTrailer(byte[] trailer, out int offsetByteSize, out int objRefSize, out long offsetTableOffset, out int rootObjectRef)
        {
            // https://opensource.apple.com/source/CF/CF-550/CFBinaryPList.c
            // Apple doesn't comply with its own format and each integer is treated as Big Endian

            byte[] offsetByteSizeBuffer = RegulateNullBytes(ByteArrayHelper.GetSubArray(trailer, 6, 6), 4);
            // Trailer byte 6 is the width of each offset-table entry; one byte padded to four
            // reads directly as that value, and byte 7 likewise gives the object-reference width.
            offsetByteSize = BitConverter.ToInt32(offsetByteSizeBuffer, 0);
            byte[] objRefSizeBuffer = RegulateNullBytes(ByteArrayHelper.GetSubArray(trailer, 7, 7), 4);
            objRefSize = BitConverter.ToInt32(objRefSizeBuffer, 0);

            Array.Reverse(ByteArrayHelper.GetSubArray(trailer, 12, 12 + 4 - 1));

            // Bytes 20 to 23, the low half of the big-endian field that ends at byte 23, give the
            // root object's reference.
            byte[] refCount = ByteArrayHelper.GetSubArray(trailer, 20, 20 + 4 - 1);
            Array.Reverse(refCount);
            rootObjectRef = BitConverter.ToInt32(refCount, 0);

            // Bytes 24 to 31 hold the offset table's big-endian position, reversed here for
            // BitConverter.
            byte[] offsetTableOffsetBytes = ByteArrayHelper.GetSubArray(trailer, 24, 24 + 8 - 1);
            Array.Reverse(offsetTableOffsetBytes);

            if (offsetTableOffsetBytes.Length < 8)
            {
                offsetTableOffset = -1;
                return ErrorCode.CorruptedData;
            }

            offsetTableOffset = BitConverter.ToInt64(offsetTableOffsetBytes, 0);

            return ErrorCode.Success;
        }

        private int[] ParseOffsetTable(byte[] offsetTableBytes, int offsetByteSize)
        {
            List<int> offsetTable = new List<int>();

            // Entries are big-endian and offsetByteSize wide, and a trailing partial entry is
            // ignored: six bytes at width 2 give three offsets, from positions 0, 2 and 4.
            for (int i = 0; i <= offsetTableBytes.Length - offsetByteSize; i += offsetByteSize)
            {
                byte[] buffer = ByteArrayHelper.GetSubArray(offsetTableBytes, i, i + offsetByteSize - 1);
                Array.Reverse(buffer);
                // Reversing to little-endian and padding to four bytes lets one-, two- or
                // three-byte entries read as an int.
                offsetTable.Add(BitConverter.ToInt32(RegulateNullBytes(buffer, 4), 0));
            }

            return offsetTable.ToArray();
        }

        private object ParseUniqueId(byte[] objectTable, int offset)
        {
            // A UID becomes a one-entry dictionary keyed by CF$UID, whose value is decoded with
            // the integer byte-count rule.
            return new Dictionary<string, object>() { { cfUID, ParseBinaryInt(objectTable, offset) } };
        }

        private object ParseBinaryDictionary(int[] offsetTable, byte[] objectTable, int objRef, int objRefSize)
        {
            var dict = new Dictionary<string, object>();
            List<int> refs = new List<int>();

            int count;
            int refStartPosition;

            // The marker's count is the number of pairs; the references that follow list all keys
            // first, then all values.
            count = GetCount(objectTable, offsetTable[objRef], out refStartPosition);

            // Reads 2 × count references: three pairs with objRefSize 1 give six one-byte refs,
            // with keys at refs[0..2] and values at refs[3..5].
            for (int i = refStartPosition; i < refStartPosition + (count * 2 * objRefSize); i += objRefSize)
            {
                byte[] refBuffer = ByteArrayHelper.GetSubArray(objectTable, i, i + objRefSize - 1);
                Array.Reverse(refBuffer);
                refs.Add(BitConverter.ToInt32(RegulateNullBytes(refBuffer, 4), 0));
            }

            for (int i = 0; i < count; i++)
            {
                // Keys are decoded with isKey set, so a data, array or dictionary key comes back
                // null and falls back to the empty string.
                string keyValue = ParseBinary(offsetTable, objectTable, refs[i], objRefSize, true) as string;
                if (keyValue == null)
                {
                    keyValue = string.Empty;
                }

                // A repeated key makes Add throw; the catch in ParseBinary logs it and the whole
                // dictionary becomes null.
                dict.Add(keyValue, ParseBinary(offsetTable, objectTable, refs[i + count], objRefSize));
            }

            return dict;
        }

        private object ParseBinaryArray(int[] offsetTable, byte[] objectTable, int objRef, int objRefSize)
        {
            var array = new List<object>();

            List<int> refs = new List<int>();

            int count = 0;
            int refStartPosition;

            // Arrays and sets share this decoder, so sets also come back as List<object>.
            count = GetCount(objectTable, offsetTable[objRef], out refStartPosition);

            for (int i = refStartPosition; i < refStartPosition + count * objRefSize; i += objRefSize)
            {
                byte[] refBuffer = ByteArrayHelper.GetSubArray(objectTable, i, i + objRefSize - 1);
                Array.Reverse(refBuffer);
                refs.Add(BitConverter.ToInt32(RegulateNullBytes(refBuffer, 4), 0));
            }

            for (int i = 0; i < count; i++)
            {
                // Unlike the XML path, a null element, such as a cyclic or invalid reference, is
                // kept in place.
                array.Add(ParseBinary(offsetTable, objectTable, refs[i], objRefSize));
            }

            return array;
        }

        private int GetCount(byte[] objectTable, int bytePosition, out int newBytePosition)
        {
            byte headerByte = Convert.ToByte(objectTable[bytePosition] & 0xF);
            int count;

            // A low nibble below 0xF is the count itself, and the data starts at the next byte.
            if (headerByte < 0xF)
            {
                count = headerByte;
                newBytePosition = bytePosition + 1;
            }
            else
            {
                // A low nibble of 0xF means an integer object follows with the real count, and the
                // data starts after it: 5F 10 14 gives a count of 20 starting three bytes in.
                count = Convert.ToInt32(ParseBinaryInt(objectTable, bytePosition + 1, out newBytePosition));
            }
            return count;
        }


        private object ParseBinary(int[] offsetTable, byte[] objectTable, int objRef, int objRefSize, bool isKey = false)
        {

            // References outside the offset table, or offsets outside the object data, decode to
            // null instead of throwing.
            if (offsetTable.Length <= objRef || objRef < 0)
            {
                return null;
            }

            int offset = offsetTable[objRef];

            if (objectTable.Length <= offset || offset < 0)
            {
                return null;
            }

            byte header = objectTable[offset];

            // A reference already on the current decoding path is a cycle and becomes null. The
            // finally below removes each reference again, so an object shared by siblings still
            // decodes every time.
            if (!objRefsInProgress.Add(objRef))
            {
                return null;
            }

            object result = null;

            try
            {
                // The high nibble selects the type; each type's parser reads the low nibble as a
                // size or count.
                switch (header & 0xF0)
                {
                    case 0x0:
                        switch (header)
                        {
                            // 0x09 is true, 0x00 is null, and every other 0x0n marker, 0x08
                            // included, decodes to false.
                            case 0x09:
                                result = true;
                                break;
                            case 0x00:
                                result = null;
                                break;
                            default:
                                result = false;
                                break;
                        }
                        break;
                    case 0x10:
                        result = ParseBinaryInt(objectTable, offset);
                        break;
                    case 0x20:
                        result = ParseBinaryReal(objectTable, offset);
                        break;
                    case 0x30:
                        result = ParseBinaryDate(objectTable, offset);
                        break;
                    case 0x40:
                        // Data, arrays and dictionaries cannot serve as keys, so in key position
                        // they decode to null.
                        result = isKey ? null : ParseBinaryByteArray(objectTable, offset);
                        break;
                    case 0x50:
                        result = ParseBinaryAsciiString(objectTable, offset);
                        break;
                    case 0x60:
                        result = ParseBinaryUnicodeString(objectTable, offset);
                        break;
                    case 0x80:
                        result = ParseUniqueId(objectTable, offset);
                        break;
                    case 0xD0:
                        result = isKey ? null : ParseBinaryDictionary(offsetTable, objectTable, objRef, objRefSize);
                        break;
                    case 0xA0:
                    case 0xC0:
                        result = isKey ? null : ParseBinaryArray(offsetTable, objectTable, objRef, objRefSize);
                        break;
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                // An exception in any parser is logged and leaves result null, so only the failing
                // object becomes null, not the whole plist.
                if (Logger != null)
                    Logger.LogError(ex.Message);
            }
            finally
            {
                objRefsInProgress.Remove(objRef);
            }

            return result;
        }

        private object ParseBinaryDate(byte[] objectTable, int headerPosition)
        {
            // The eight bytes after the marker are a big-endian double passed to
            // PlistDateConverter; if fewer than eight remain in the data, the result is null.
            byte[] buffer = ByteArrayHelper.GetSubArray(objectTable, headerPosition + 1, headerPosition + 1 + 8 - 1);
            if (buffer.Length < 8) return null;
            Array.Reverse(buffer);
            double date = BitConverter.ToDouble(buffer, 0);

            return PlistDateConverter.ConvertFromAppleTimeStamp(date);
        }

        private object ParseBinaryInt(byte[] objectTable, int headerPosition)
        {
            int trash;
            return ParseBinaryInt(objectTable, headerPosition, out trash);
        }

        /// <summary>
        /// Byte count is 2 raised to the low nibble: 0x10 means one byte, 0x13 means eight.
        /// </summary>
        private object ParseBinaryInt(byte[] objectTable, int headerPosition, out int newHeaderPosition)
        {
            byte header = objectTable[headerPosition];
            int byteCount = (int)Math.Pow(2, header & 0xF);
            // Reads byteCount big-endian bytes after the marker. Narrow widths are zero-padded,
            // not sign-extended, so 10 FF reads as 255, while eight FF bytes read as -1.
            byte[] buffer = ByteArrayHelper.GetSubArray(objectTable, headerPosition + 1, byteCount + headerPosition + 1 - 1);
            Array.Reverse(buffer);
            // The position just past the integer tells GetCount where counted data begins.
            newHeaderPosition = headerPosition + byteCount + 1;
            return IntOrLong(BitConverter.ToInt64(RegulateNullBytes(buffer, 8), 0));
        }

        /// <summary>An int where the value fits one, a long otherwise.</summary>
        private static object IntOrLong(long value)
        {
            return value >= int.MinValue && value <= int.MaxValue ? (object)(int)value : value;
        }

        private object ParseBinaryReal(byte[] objectTable, int headerPosition)
        {
            byte header = objectTable[headerPosition];
            int byteCount = (int)Math.Pow(2, header & 0xf);
            byte[] buffer = ByteArrayHelper.GetSubArray(objectTable, headerPosition + 1, byteCount + headerPosition + 1 - 1);
            Array.Reverse(buffer);

            // A four-byte real is read as a float and widened; other sizes are padded to eight
            // bytes and read as a double.
            if (byteCount == 4) return (double)BitConverter.ToSingle(buffer, 0);
            return BitConverter.ToDouble(RegulateNullBytes(buffer, 8), 0);
        }

        private object ParseBinaryAsciiString(byte[] objectTable, int headerPosition)
        {
            int startPosition;
            int charCount = GetCount(objectTable, headerPosition, out startPosition);

            byte[] buffer = ByteArrayHelper.GetSubArray(objectTable, startPosition, startPosition + charCount - 1);

            // A zero count gives an empty string; Encoding.ASCII turns bytes above 0x7F into '?'.
            if (buffer.Length == 0) return string.Empty;

            return Encoding.ASCII.GetString(buffer);
        }

        private object ParseBinaryUnicodeString(byte[] objectTable, int headerPosition)
        {
            int startPosition;
            int charCount = GetCount(objectTable, headerPosition, out startPosition);

            // The count is in UTF-16 code units of two bytes each, so the byte length is doubled
            // before the size check.
            charCount = charCount * 2;
            if (charCount > maxSupportedPlistSize)
            {
                ProccessError(ErrorCode.TooBigAllocationSize);
                return null;
            }

            byte[] buffer = new byte[charCount];

            for (int i = 0; i < charCount; i += 2)
            {
                byte lsbyte = objectTable[startPosition + i];
                byte msbyte = objectTable[startPosition + i + 1];

                // Stored units are big-endian; on a little-endian host each pair is swapped so
                // that Encoding.Unicode, which reads little-endian, decodes them.
                if (BitConverter.IsLittleEndian)
                {
                    buffer[i] = msbyte;
                    buffer[i + 1] = lsbyte;
                }
                else
                {
                    buffer[i] = lsbyte;
                    buffer[i + 1] = msbyte;
                }

            }

            return Encoding.Unicode.GetString(buffer);
        }

        private object ParseBinaryByteArray(byte[] objectTable, int headerPosition)
        {
            int startPosition;
            int charCount = GetCount(objectTable, headerPosition, out startPosition);

            // Returns a copy of count bytes after the header, shortened if the data ends first.
            return ByteArrayHelper.GetSubArray(objectTable, startPosition, startPosition + charCount - 1);
        }
        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            // The empty using block disposes the stream if there is one; clearing the field makes
            // any later ReadPlist return null.
            using (plistStream)
            { }
            plistStream = null;
        }
        #endregion
    }
}
