/*
 * Converts between byte arrays and numbers in a chosen byte order, pulls zero-terminated byte and
 * UTF-16 strings and item-chain paths out of buffers, and compares or hex-prints byte ranges. The
 * typed readers check their arguments, pin the array and hand raw pointers to PutBytesBE or
 * PutBytesLE, which copy the bytes straight or reversed depending on BitConverter.IsLittleEndian.
 * The 24- and 48-bit readers then sign-extend the result through FromTwoComplement. String
 * extractors that take pointer by ref leave it just past the terminator, so reads can be chained,
 * and ExtractPidlPath is built on them. The class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Text;

namespace EvidenceCenter.Base.Helpers
{
    public static class ByteHelper
    {
        /// <summary>
        /// The cast reinterprets the bit pattern in an unchecked context: 0x7F stays 127, 0xFF
        /// becomes -1 and 0x80 becomes -128.
        /// </summary>
        public static sbyte SByteFromByte(byte ubyte)
        {
            return (sbyte)ubyte;
        }

        /// <summary>
        /// The fixed-size readers below share one pattern. Null data throws ArgumentNullException.
        /// Fewer than the needed bytes after index, or a negative index, throws ArgumentException.
        /// A negative index makes data.Length - index larger, so it can pass the length test and
        /// needs its own sign check. Here bytes 00 00 00 00 00 00 01 00 give 256.
        /// </summary>
        public static unsafe long Int64FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 8)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            long num;
            // Pinning stops the garbage collector from moving the array while raw pointers into it
            // are in use.
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 8);
            }
            return num;
        }

        /// <summary>
        /// Reads a signed 48-bit big-endian value: on a little-endian host FF FF FF FF FF FE gives
        /// -2, and 00 00 00 00 01 00 gives 256.
        /// </summary>
        public static unsafe long Int48FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 6)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }

            long num;
            fixed (byte* numRef = &data[index])
            {
                // The copy writes only six of num's eight bytes; FromTwoComplement shifts the
                // other two out and refills them with copies of bit 47.
                PutBytesBE((byte*)&num, numRef, 6);
            }
            return FromTwoComplement(num, 48);
        }

        /// <summary>
        /// Same checks and copy as Int64FromBE, but 80 00 00 00 00 00 00 00 reads as 2^63 instead
        /// of a negative number.
        /// </summary>
        public static unsafe ulong UInt64FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 8)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }

            ulong num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 8);
            }
            return num;
        }

        /// <summary>
        /// Bytes 12 34 56 78 give 0x12345678; FF FF FF FE give -2, because all 32 bits are filled
        /// and the top one is the sign.
        /// </summary>
        public static unsafe int Int32FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 4)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }

            int num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 4);
            }
            return num;
        }

        public static unsafe uint UInt32FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 4)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            uint num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 4);
            }
            return num;
        }

        /// <summary>
        /// Fills the low three bytes of an int and sign-extends them: on a little-endian host 00 00
        /// 01 gives 1 and 80 00 00 gives -8388608.
        /// </summary>
        public static int Int24FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 3)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            int num;
            unsafe
            {
                fixed (byte* numRef = &data[index])
                {
                    PutBytesBE((byte*)&num, numRef, 3);
                }
            }
            return FromTwoComplement(num, 24);
        }

        /// <summary>
        /// Shifting left puts bit bitSize-1 in the sign position, and the arithmetic right shift of
        /// a signed value copies it back over the upper bits. For bitSize 24, 0x00800000 &lt;&lt; 8
        /// is 0x80000000, and &gt;&gt; 8 gives 0xFF800000, which is -8388608.
        /// </summary>
        private static int FromTwoComplement(int value, int bitSize)
        {
            int shift = sizeof(int) * 8 - bitSize;

            return (value << shift) >> shift;
        }

        private static long FromTwoComplement(long value, int bitSize)
        {
            int shift = sizeof(long) * 8 - bitSize;

            return (value << shift) >> shift;
        }

        /// <summary>
        /// Bytes FF FE give -2, while UInt16FromBE gives 65534 for the same bytes.
        /// </summary>
        public static unsafe short Int16FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 2)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            short num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 2);
            }
            return num;
        }

        public static unsafe ushort UInt16FromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 2)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            ushort num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 2);
            }
            return num;
        }

        /// <summary>
        /// The little-endian readers mirror the big-endian ones through PutBytesLE, with the first
        /// source byte least significant, so 00 01 00 00 00 00 00 00 gives 256.
        /// </summary>
        public static unsafe long Int64FromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 8)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            long num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 8);
            }
            return num;
        }

        public static unsafe ulong UInt64FromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 8)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            ulong num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 8);
            }
            return num;
        }

        public static unsafe int Int32FromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 4)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            int num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 4);
            }
            return num;
        }

        public static unsafe uint UInt32FromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 4)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            uint num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 4);
            }
            return num;
        }

        public static unsafe short Int16FromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 2)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            short num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 2);
            }
            return num;
        }

        public static unsafe ushort UInt16FromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 2)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            ushort num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 2);
            }
            return num;
        }

        /// <summary>
        /// The bytes are copied as the float's raw IEEE 754 bit pattern with no numeric conversion,
        /// so 00 00 80 3F gives 1.0f.
        /// </summary>
        public static unsafe float FloatFromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 4)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            float num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 4);
            }
            return num;
        }

        /// <summary>
        /// The same bit copy in big-endian order: 3F 80 00 00 gives 1.0f.
        /// </summary>
        public static unsafe float FloatFromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 4)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            float num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 4);
            }
            return num;
        }

        public static unsafe double DoubleFromLE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            if (data.Length - index < 8)
            {
                throw new ArgumentException();
            }
            if (index < 0)
            {
                throw new ArgumentException();
            }
            double num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesLE((byte*)&num, numRef, 8);
            }
            return num;
        }

        public static unsafe double DoubleFromBE(byte[] data, int index)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            // Both range failures share one test and throw the same ArgumentException.
            if (data.Length - index < 8 || index < 0)
            {
                throw new ArgumentException();
            }
            double num;
            fixed (byte* numRef = &data[index])
            {
                PutBytesBE((byte*)&num, numRef, 8);
            }
            return num;
        }

        /// <summary>
        /// Takes up to integerSize bytes from pointer with the first one most significant, so
        /// integerSize 4 over 01 02 03 04 gives 0x01020304. Near the end of source only the
        /// remaining bytes are read, and they keep their high positions: 01 02 as the last two
        /// bytes give 0x01020000. A pointer at or past the end gives 0.
        /// </summary>
        public static long LEToIntOfSize(byte[] source, long pointer, byte integerSize)
        {
            long retVal = 0;
            int cnt = Math.Min(integerSize, source.Length - (int)pointer);
            for (int i = 0; i < cnt; ++i)
                retVal += (long)source[pointer + i] << ((integerSize - 1 - i) * 8);
            return retVal;
        }

        public static int[] ToIntArrayBy4(byte[] input)
        {
            return ToIntArrayFromBytesAndIntSize(input, 4);
        }

        public static int[] ToIntArrayBy2(this byte[] input)
        {
            return ToIntArrayFromBytesAndIntSize(input, 2);
        }

        /// <summary>
        /// Groups the input into little-endian ints of size bytes each, rounding the count up, so a
        /// short last group gets only the bytes that exist: 01 00 00 00 05 with size 4 gives [1,
        /// 5]. With size 4, a fourth byte of 0x80 or more lands in the sign bit and gives a
        /// negative int. A size of zero throws DivideByZeroException from the length computation.
        /// </summary>
        public static int[] ToIntArrayFromBytesAndIntSize(byte[] input, int size)
        {
            int[] output = new int[(input.Length + size - 1) / size];

            for (int i = 0; i < output.Length; ++i)
            {
                output[i] = 0;
                for (int j = i * size; j < i * size + size && j < input.Length; ++j)
                    output[i] += input[j] << ((j - i * size) * 8);
            }
            return output;
        }

        /// <summary>
        /// Scans from pointer in two-byte steps for a 00 00 code unit, decodes the bytes before it
        /// with Encoding.Unicode and leaves pointer just past the terminator: 41 00 42 00 00 00
        /// from 0 gives "AB" with pointer 6. Only pairs at even distances from the start are
        /// tested, so zero bytes that straddle two characters do not end the string.
        /// </summary>
        public static String ExtractUStrZ(byte[] bytes, ref int pointer)
        {
            int from = pointer;
            while (pointer < bytes.Length - 1 && !(bytes[pointer] == 0 && bytes[pointer + 1] == 0))
                pointer += 2;
            // Reached when no terminator was found and an even number of bytes remained, so the
            // scan stepped to exactly bytes.Length; the result is then empty and pointer stays
            // there. With an odd count left, the scan stops one byte short, the bytes before it
            // are decoded, and pointer is clamped to bytes.Length below.
            if (pointer >= bytes.Length)
                return String.Empty;
            String retVal = System.Text.Encoding.Unicode.GetString(bytes, from, pointer - from);
            pointer = Math.Min(pointer + 2, bytes.Length);
            return retVal;
        }

        /// <summary>
        /// Takes pointer by value, so the caller's position does not move.
        /// </summary>
        public static String ExtractUStrZ(byte[] bytes, int pointer)
        {
            return ExtractUStrZ(bytes, ref pointer);
        }

        /// <summary>
        /// Reads up to the first zero byte or the end of the array and decodes those bytes with
        /// encoding. pointer ends one past the zero, or at bytes.Length when there is none. With an
        /// ASCII-compatible encoding, 41 42 00 43 from 0 gives "AB" with pointer 3, and from 3
        /// gives "C" with pointer 4.
        /// </summary>
        public static String ExtractStrZ(byte[] bytes, ref int pointer, System.Text.Encoding encoding)
        {
            int from = pointer;
            while (pointer < bytes.Length && bytes[pointer] != 0)
                ++pointer;

            String retVal = encoding.GetString(bytes, from, pointer - from);
            pointer = Math.Min(pointer + 1, bytes.Length);
            return retVal;
        }

        public static String ExtractStrZ(byte[] bytes, int pointer, System.Text.Encoding encoding)
        {
            return ExtractStrZ(bytes, ref pointer, encoding);
        }

        /// <summary>
        /// Codes read from the third byte of each item in ExtractPidlPath; several codes share one
        /// parsing branch, and unlisted values fall to the default branch.
        /// </summary>
        enum PidlType
        {
            PT_CPLAPPLET = 0,
            PT_GUID = 0x1f,
            PT_DRIVE = 0x23,
            PT_DRIVE2 = 0x25,
            PT_DRIVE3 = 0x29,
            PT_SHELLEXT = 0x2e,
            PT_DRIVE1 = 0x2f,
            PT_FOLDER1 = 0x30,
            PT_FOLDER = 0x31,
            PT_VALUE = 0x32,
            PT_VALUEW = 0x34,
            PT_FOLDERW = 0x35,
            PT_VALUEW2 = 0x36,
            PT_WORKGRP = 0x41,
            PT_COMP = 0x42,
            PT_NETPROVIDER = 70,
            PT_NETWORK = 0x47,
            PT_IESPECIAL1 = 0x61,
            PT_YAGUID = 0x70,
            PT_IESPECIAL2 = 0xb1,
            PT_SHARE = 0xc3
        }

        /// <summary>
        /// Walks a chain of items, each starting with a two-byte little-endian length, and decodes
        /// a name from each according to the type byte at offset 2. It joins the names with
        /// backslashes. The walk ends at a zero length, at an item that would run past the array,
        /// or when fewer than two bytes remain, and returns what was joined so far.
        /// </summary>
        public static String ExtractPidlPath(byte[] bytes, int pointer)
        {
            StringBuilder path = new StringBuilder();
            while (pointer < bytes.Length - 1)
            {
                int partLength = bytes[pointer] + (bytes[pointer + 1] << 8);
                if (partLength == 0 || pointer + partLength > bytes.Length)
                    break;

                String part = null;

                switch ((PidlType)bytes[pointer + 2])
                {
                    case PidlType.PT_GUID:
                    case PidlType.PT_YAGUID:
                    case PidlType.PT_SHELLEXT:
                        {
                            byte[] guid = new byte[16];
                            Array.Copy(bytes, pointer + 4, guid, 0, 16);
                            // Sixteen bytes at offset 4 become a Guid, and format "B" gives the
                            // braced form {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                            part = new Guid(guid).ToString("B");
                            break;
                        }
                    case PidlType.PT_DRIVE:
                    case PidlType.PT_DRIVE1:
                    case PidlType.PT_DRIVE2:
                    case PidlType.PT_DRIVE3:
                        // A zero-terminated name decoded with Encoding.Default from offset 3.
                        part = ExtractStrZ(bytes, pointer + 3, Encoding.Default);
                        break;
                    case PidlType.PT_VALUE:
                    case PidlType.PT_FOLDER:
                    case PidlType.PT_FOLDER1:
                    case PidlType.PT_IESPECIAL1:
                    case PidlType.PT_IESPECIAL2:
                        {
                            // A zero-terminated Encoding.Default name at offset 14 is skipped
                            // first. pos is then bumped by one if needed so its distance from the
                            // item start is even, and 42 more bytes are skipped before the UTF-16
                            // name is read. For an item at 10 holding "AB" at 24, pos goes 27,
                            // then 28, then 70.
                            int pos = pointer + 14;
                            ExtractStrZ(bytes, ref pos, Encoding.Default);
                            if (pos % 2 != pointer % 2)
                                ++pos;
                            pos += 42;

                            part = ExtractUStrZ(bytes, ref pos);
                        }
                        break;
                    case PidlType.PT_VALUEW:
                    case PidlType.PT_FOLDERW:
                    case PidlType.PT_VALUEW2:
                        // These types hold a UTF-16 name directly at offset 14.
                        part = ExtractUStrZ(bytes, pointer + 14);
                        break;
                    case PidlType.PT_NETWORK:
                    case PidlType.PT_SHARE:
                    case PidlType.PT_WORKGRP:
                    case PidlType.PT_COMP:
                    case PidlType.PT_NETPROVIDER:
                        // These types hold a zero-terminated Encoding.Default name at offset 5.
                        part = ExtractStrZ(bytes, pointer + 5, Encoding.Default);
                        break;
                    default:
                        // An unknown type adds a placeholder part instead of ending the walk.
                        part = "???";
                        break;
                }

                // No separator goes before the first part or after a part that already ends in a
                // backslash, so C:\ followed by Windows gives C:\Windows.
                if (path.Length > 0 && path[path.Length - 1] != '\\')
                    path.Append('\\');
                path.Append(part);

                // Advancing by the stored length means that length counts the two length bytes
                // themselves.
                pointer += partLength;
            }


            return path.ToString();
        }

        public static bool MostSignificantBitIsSet(byte tag)
        {
            // The byte is promoted to int, so shifting by 7 leaves only bit 7: 0x80 gives true,
            // 0x7F gives false.
            return (tag >> 7) == 1;
        }

        /// <summary>
        /// Byte pointer+i goes to bit i*8, so the first byte is the least significant: 01 02 with
        /// integerSize 2 gives 0x0201 (513). Nothing clamps at the end of source, so reading past
        /// it throws IndexOutOfRangeException.
        /// </summary>
        public static long BigEndianToIntOfSize(byte[] source, long pointer, byte integerSize)
        {
            long retVal = 0;

            for (int i = 0; i < integerSize; ++i)
                retVal += (long)source[pointer + i] << (i * 8);

            return retVal;
        }

        /// <summary>
        /// Element i is read from pointer + i * integerSize, so arrayLen 3 with integerSize 2
        /// consumes six bytes.
        /// </summary>
        public static long[] BigEndianToArrayIntOfSize(byte[] source, long pointer, byte integerSize, long arrayLen)
        {
            long[] retVal = new long[arrayLen];

            for (int i = 0; i < arrayLen; ++i)
            {
                retVal[i] = BigEndianToIntOfSize(source, pointer + integerSize *i, integerSize);
            }

            return retVal;
        }

        /// <summary>
        /// Two null arrays count as equal and one null against a non-null as unequal; otherwise the
        /// lengths and then every byte must match.
        /// </summary>
        public static bool Equ(byte[] left, byte[] right)
        {
            if (left == null && right == null)
                return true;
            else if (left == null || right == null)
                return false;

            if (left.Length != right.Length)
                return false;

            for (int i = 0; i < left.Length; ++i)
            {
                if (left[i] != right[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A range that starts below zero or runs past either array gives false instead of
        /// throwing; for example, leftOffset 2 with length 4 needs at least 6 bytes in left. Two
        /// null arrays are equal whatever the offsets, and length 0 with in-range offsets is equal.
        /// </summary>
        public static bool Equ(byte[] left, long leftOffset, byte[] right, long rightOffset, long length)
        {
            if (left == null && right == null)
                return true;
            else if (left == null || right == null)
                return false;

            if (leftOffset < 0 || leftOffset + length > left.Length)
                return false;

            if (rightOffset < 0 || rightOffset + length > right.Length)
                return false;

            for (long i = 0; i < length; ++i)
            {
                if (left[i + leftOffset] != right[i + rightOffset])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits joined by single spaces: {0x0A, 0xFF} gives
        /// "0A FF", and an empty array gives an empty string.
        /// </summary>
        public static string DumpBytes(byte[] bytes)
        {
            return String.Join(" ", DumpEachByte(bytes));
        }

        public static IEnumerable<string> DumpEachByte(byte[] bytes)
        {
            foreach (var v in bytes)
                yield return v.ToString("X2");
        }

        public static string DumpBytes(byte[] bytes, int index, int count)
        {
            return String.Join(" ", DumpEachByte(bytes, index, count));
        }

        /// <summary>
        /// A negative index or a range past the end yields nothing; being an iterator, these checks
        /// run only when the sequence is enumerated.
        /// </summary>
        public static IEnumerable<string> DumpEachByte(byte[] bytes, int index, int count)
        {
            if (index < 0) yield break;
            if (bytes.Length < index + count) yield break;

            for (int i = index; i < index + count; i++)
            {
                byte val = bytes[i];
                yield return val.ToString("X2");
            }
        }

        /// <summary>
        /// Returns the bytes most significant first on any host, reversing memory order on
        /// little-endian machines: 0x01020304 gives 01 02 03 04.
        /// </summary>
        public static unsafe byte[] GetBytesBE(int value)
        {
            return GetBytesSwap(BitConverter.IsLittleEndian, (byte*)&value, sizeof(int));
        }

        public static unsafe byte[] GetBytesBE(long value)
        {
            return GetBytesSwap(BitConverter.IsLittleEndian, (byte*)&value, sizeof(long));
        }

        /// <summary>
        /// With swap set, source byte j goes to position count-1-j; otherwise the bytes are copied
        /// in order.
        /// </summary>
        private unsafe static byte[] GetBytesSwap(bool swap, byte* ptr, int count)
        {
            byte[] bytes = new byte[count];

            if (swap)
            {
                int i = count - 1;
                for (int j = 0; j < count; j++)
                {
                    bytes[i - j] = ptr[j];
                }
            }
            else
            {
                for (int j = 0; j < count; j++)
                {
                    bytes[j] = ptr[j];
                }
            }

            return bytes;
        }

        /// <summary>
        /// Writes count big-endian source bytes into dest in host order. On a little-endian host
        /// dest is moved to its end and filled backwards, so 12 34 56 78 lands as 78 56 34 12 and
        /// reads back as 0x12345678.
        /// </summary>
        private unsafe static void PutBytesBE(byte* dest, byte* src, int count)
        {
            int i = 0;

            if (BitConverter.IsLittleEndian)
            {
                dest += count;
                for (; i < count; ++i)
                {
                    *--dest = *src++;
                }
            }
            else
            {
                while (i < count)
                {
                    *dest++ = *src++;
                    ++i;
                }
            }
        }

        /// <summary>
        /// The mirror of PutBytesBE: a straight copy on a little-endian host and a backwards fill
        /// on a big-endian one.
        /// </summary>
        private unsafe static void PutBytesLE(byte* dest, byte* src, int count)
        {
            int i = 0;

            // little Endian destination
            if (BitConverter.IsLittleEndian)
            {
                while (i < count)
                {
                    *dest++ = *src++;
                    i++;
                }
            }
                // Big Endian destination
            else
            {
                dest += count;
                for (; i < count; i++)
                {
                    *--dest = *src++;
                }
            }
        }

        /// <summary>
        /// Offset 6 with size 4 fits a 10-byte array but not a 9-byte one; size 0 at offset
        /// data.Length still counts as valid.
        /// </summary>
        public static bool IsValidConversionRange(byte[] data, int offset, int sizeOfType)
        {
            return offset >= 0 &&
                sizeOfType >= 0 &&
                offset + sizeOfType <= data.Length;
        }
    }
}
