/*
 * Searches, slices and decodes raw byte buffers. Forward searches scan byte by byte. IndexOf jumps
 * between candidates found by Array.IndexOf, and LastIndexOf steps back on the first byte,
 * confirming each candidate with memcmp from the C runtime. FindSubstringInArray encodes its
 * markers, finds them with FindSubArrayStart and decodes the span between them via GetSubArray.
 * Other helpers trim control characters, read little-endian integers and locate single bytes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace EvidenceCenter.Base.Helpers
{
    public static class ByteArrayHelper
    {
        public const int NotFound = -1;

        /// <summary>
        /// Returns zero when the first count bytes match; otherwise the sign follows the first
        /// differing byte.
        /// </summary>
        [DllImport("msvcrt.dll", EntryPoint = "memcmp", CallingConvention = CallingConvention.Cdecl)]
        public static extern int MemCmp(byte[] b1, byte[] b2, long count);

        [DllImport("msvcrt.dll", EntryPoint = "memcmp", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int MemCmpUnsafeBinding(byte* b1, byte* b2, int count);


        public static int? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch, int startPos)
        {
            return FindSubArrayStart(sourceToSearchIn, arrayToSearch, startPos, 0);
        }

        /// <summary>
        /// Starts are tried from startPos + minLenght up to the source length minus the pattern
        /// length, so i + j stays in bounds: with a 10-byte source and a 3-byte pattern the last
        /// start tried is 7. Returns null when nothing matches.
        /// </summary>
        public static int? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch, int startPos, int minLenght)
        {
            for (int i = startPos + minLenght; i < sourceToSearchIn.Length - arrayToSearch.Length + 1; i++)
            {
                bool found = true;
                for (int j = 0; j < arrayToSearch.Length; j++)
                {
                    if (sourceToSearchIn[i + j] != arrayToSearch[j])
                    {
                        found = false;
                        break;
                    }
                }

                if (found == true)
                {
                    return i;
                }
            }
            return null;
        }

        public static int? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch)
        {
            return FindSubArrayStart(sourceToSearchIn, arrayToSearch, 0);
        }

        public static int? FindSubArrayStart(byte[] sourceToSearchIn, string stringToSearch, int startPos, Encoding encoding)
        {
            return FindSubArrayStart(sourceToSearchIn, StringToByte(stringToSearch, encoding), startPos);
        }

        /// <summary>
        /// Returns the index just past the match, e.g. a 2-byte signature found at 4 gives 6; a
        /// null result stays null.
        /// </summary>
        public static int? FindSubArrayStart(byte[] sourceToSearchIn, string stringToSearch, int startPos, Encoding encoding, bool moveToSignatureEnd)
        {
            int? result = FindSubArrayStart(sourceToSearchIn, StringToByte(stringToSearch, encoding), startPos);
            if (moveToSignatureEnd)
                result += StringToByte(stringToSearch, encoding).Length;
            return result;
        }
        public static int? FindSubArrayStart(byte[] sourceToSearchIn, string stringToSearch, Encoding encoding)
        {
            return FindSubArrayStart(sourceToSearchIn, StringToByte(stringToSearch, encoding), 0);
        }

        public static bool IsOutOfRange(byte[] array, int offset, int length)
        {
            return !ByteHelper.IsValidConversionRange(array, offset, length);
        }

        /// <summary>
        /// endPosition is the last allowed match start, inclusive. GetNextIndex jumps to each
        /// candidate and the whole pattern is compared there; on a mismatch the loop's increment
        /// resumes one byte further on.
        /// </summary>
        public static int IndexOf(byte[] array, byte[] subArray, int startPosition, int endPosition, bool useSecondByte = false)
        {
            for (; startPosition <= endPosition; startPosition++)
            {
                startPosition = GetNextIndex(array, subArray, startPosition, useSecondByte);
                if (startPosition < 0 || startPosition > endPosition)
                    return -1;

                if (array.Skip(startPosition).Take(subArray.Length).SequenceEqual(subArray))
                {
                    return startPosition;
                }
            }
            return -1;
        }

        public static int IndexOf(byte[] array, byte[] subArray, int startPos, bool useSecondByte = false)
        {
            return IndexOf(array, subArray, startPos, array.Length - subArray.Length, useSecondByte);
        }

        /// <summary>
        /// Searches backward through the count bytes ending at startPosition, so startPosition 9
        /// with count 10 covers indexes 0 to 9.
        /// </summary>
        public static int LastIndexOf(byte[] array, byte[] subArray, int startPosition, int count)
        {
            int totalLength = array.Length;

            if ((startPosition < 0) || (startPosition >= totalLength) || count < 0 || startPosition - count + 1 < 0)
                return -1;

            int subArrayLength = subArray.Length;

            // count - startPosition + i is the number of window bytes left from i down to the
            // window start.
            for (int i = startPosition; count - startPosition + i > 0; i--)
            {
                i = Array.LastIndexOf(array, subArray[0], i, count - startPosition + i);
                if (i < 0)
                    return -1;

                // MemCmp gives -1 when the pattern would overrun the array, so a candidate too
                // near the end is passed over.
                if (MemCmp(array, i, subArray, 0, subArrayLength) == 0)
                {
                    return i;
                }

            }

            return -1;
        }

        /// <summary>
        /// Without useSecondByte this is the next occurrence of the first byte. With it, the second
        /// byte is searched from one past the last hit and accepted only when the first byte sits
        /// just before it, and that first byte's index is returned.
        /// </summary>
        private static int GetNextIndex(byte[] array, byte[] subArray, int startPos, bool useSecondByte)
        {
            byte firstByte = subArray[0];
            if (useSecondByte == false)
                return Array.IndexOf(array, firstByte, startPos);

            int pos;
            int newStart = startPos;//we search from here
            do
            {   //search second byte from (pos+1), second byte should be here 
                pos = Array.IndexOf(array, subArray[1], newStart + 1);
                newStart = pos;
                //repeat if second byte is not found or first byte was not found on the previous position
            }
            while (pos >= 0 && array[pos - 1] != firstByte);

            if (pos < 0)
                return -1;

            //first byte is insured
            return pos - 1;
        }

        public static byte[] StringToByte(string source, Encoding encoding)
        {
            return encoding.GetBytes(source);
        }

        /// <summary>
        /// endPos is inclusive and clamped to the array end: for a 10-byte source, start 2 with end
        /// 5 copies 4 bytes, while end 20 copies 8.
        /// </summary>
        public static byte[] GetSubArray(byte[] source, int startPos, int endPos)
        {
            int lenght = endPos < source.Length ? endPos - startPos + 1 : source.Length - startPos;
            byte[] result = new byte[lenght];
            Array.ConstrainedCopy(source, startPos, result, 0, lenght);
            return result;
        }

        public static string FindSubstringInArray(byte[] sourceToSearchIn, string startMarker, string endMarker, ref int startPos, out int endPos, Encoding encoding)
        {
            return FindSubstringInArray(sourceToSearchIn, startMarker, endMarker, ref startPos, out endPos, encoding, false, 0, 0);
        }

        /// <summary>
        /// Returns the text from startPos up to, but not including, endMarker; the local copy
        /// serves the ref parameter.
        /// </summary>
        public static string FindASCIISubstringInArrayExcludeEndMarker(byte[] sourceToSearchIn, string endMarker, int startPos, out int endPos)
        {
            int matchStart = startPos;
            return FindSubstringInArray(sourceToSearchIn, null, endMarker, ref matchStart, out endPos, Encoding.ASCII, true, 0, 0);
        }

        /// <summary>
        /// A null startMarker means the span begins at startPos. On success startPos becomes the
        /// match start and endPos the index of the end marker's last byte. On failure null is
        /// returned, endPos is 0 and startPos is unchanged.
        /// </summary>
        public static string FindSubstringInArray(byte[] sourceToSearchIn, string startMarker, string endMarker, ref int startPos, out int endPos, Encoding encoding, bool excludeMarkers, int minLenght, int bytesToSkipAfterStartMarker)
        {
            int? markerStart;
            int startMarkerLength = 0;
            if (startMarker != null)
            {
                byte[] start = StringToByte(startMarker, encoding);
                markerStart = FindSubArrayStart(sourceToSearchIn, start, startPos);
                startMarkerLength = start.Length;
            }
            else
            {
                markerStart = startPos;
            }
            endPos = 0;
            if (markerStart == null)
            {
                return null;
            }

            byte[] end = StringToByte(endMarker, encoding);
            // The end marker must begin at least minLenght bytes after the start marker.
            int? markerEnd = FindSubArrayStart(sourceToSearchIn, end, (markerStart.Value + startMarkerLength), minLenght);

            if (markerEnd == null)
            {
                return null;
            }

            startPos = (int)markerStart;
            // endPos is the index of the end marker's last byte, counted in bytes of the encoding.
            endPos = (int)markerEnd + end.Length - 1;//+end marker length
            // The markers and the skipped bytes are cut off: in ASCII "<a>xyz</a>" the end marker
            // is at 6, so endPos is 9, and bytes 3 to 5 give "xyz".
            if (excludeMarkers)
            {
                startPos = startPos + (startMarkerLength + bytesToSkipAfterStartMarker);
                if (startPos == markerEnd)
                    return String.Empty;
                // The bytes are decoded with the encoding used to find the markers.
                return encoding.GetString(GetSubArray(sourceToSearchIn, startPos, endPos - end.Length));
            }
            return encoding.GetString(GetSubArray(sourceToSearchIn, startPos, endPos));
        }

        public static string CutZeroes(string rawString)
        {
            bool r;
            return CutZeroes(rawString, out r);
        }
        /// <summary>
        /// Cuts off all "garbage" symbols from the beginning of the string
        /// containsInvalidChars returns true if string contains control chars not on the start of the string
        /// (which are garbage anyway)
        /// and false otherwise
        /// </summary>
        public static string CutZeroes(string rawString, out bool containsInvalidChars)
        {
            containsInvalidChars = false;

            if (string.IsNullOrEmpty(rawString))
            {
                return rawString;
            }

            string s = String.Empty;

            int rawLength = rawString.Length;
            // The cut point is the first non-control character that is either last or followed by
            // another non-control one, so "\0\0A\0BC" yields "BC". With no such point the result
            // is empty.
            for (int i = 0; i < rawLength; i++)
            {

                bool isControl = Char.IsControl(rawString[i]);
                if (!isControl)
                {
                    if (i == rawLength - 1 || !Char.IsControl(rawString[i + 1]))
                    {
                        s = rawString.Substring(i);
                        break;
                    }

                }

                // Only control characters before the cut point set the flag; later ones are not
                // checked.
                if (isControl)
                    containsInvalidChars = true;

            }

            // The kept text then ends at its first NUL, so "AB\0CD" becomes "AB".
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == 0)
                {
                    s = s.Substring(0, i);
                    break;
                }
            }

            return s;
        }

        /// <summary>
        /// Reads the lowest byte first: 01 02 00 00 gives 513, and a top byte of 0x80 or more gives
        /// a negative value.
        /// </summary>
        public static int GetInt32LittleEndian(byte[] array, int position)
        {
            return (array[position] +
                    (array[position + 1] << 8) +
                    (array[position + 2] << 16) +
                    (array[position + 3] << 24));
        }

        /// <summary>
        /// Returns -1 when either range would overrun its array, else memcmp's result, so only zero
        /// means equal. fixed pins both arrays during the native call.
        /// </summary>
        public static unsafe int MemCmp(byte[] buffer1, int offset1, byte[] buffer2, int offset2, int count)
        {
            if (offset1 + count > buffer1.Length || offset2 + count > buffer2.Length)
                return -1;

            fixed (byte* ptr1 = buffer1, ptr2 = buffer2)
            {
                return MemCmpUnsafeBinding(ptr1 + offset1, ptr2 + offset2, count);
            }
        }

        public static int SymbolPosition(byte[] data, byte sym, int maxPossiblePos)
        {
            return SymbolPosition(data, sym, 0, maxPossiblePos);
        }

        /// <summary>
        /// Scans from startOffset while the position is below maxPossiblePos and the array end. The
        /// final check still tests the byte where the scan stopped, so for "abc", 'c' and
        /// maxPossiblePos 2 it returns 2; otherwise the result is -1.
        /// </summary>
        public static int SymbolPosition(byte[] data, byte sym, int startOffset, int maxPossiblePos)
        {
            int position = startOffset;
            while (position < data.Length && position < maxPossiblePos && data[position] != sym)
                position++;
            return position == data.Length || data[position] != sym ? -1 : position;
        
        }
    }
}
