/*
 * Converts a 64-bit FILETIME count, given as low and high 32-bit halves, into whole Unix seconds
 * plus a nanosecond remainder at construction. Milliseconds and a UTC DateTime are derived from
 * those two fields. The static hex parsers split a hex string into the halves before calling the
 * constructor. Equality and hashing use the derived seconds and remainder, not the raw halves, so
 * different inputs that clamp to zero compare equal.
 */
using System;
using System.Globalization;

namespace EvidenceCenter.Base.Time
{
    public class FileTime : IDateTime
    {
        private static readonly DateTimeFormatInfo xsdDateFormat = new DateTimeFormatInfo { FullDateTimePattern = "yyyy-MM-dd'T'HH:mm:ss" };
        private static readonly DateTimeFormatInfo regularDateFormat = new DateTimeFormatInfo { FullDateTimePattern = "MM/dd/yyyy HH:mm:ss.SSS" };

        private long remainderNanoSeconds;
        private long time_t;
        private long low;
        private long high;

        public virtual long RemainderNanoSeconds
        {
            get { return remainderNanoSeconds; }
        }

        public virtual long TimeAsMillis
        {
            // Seconds 1 and remainder 500,000,000 ns give 1500.
            get { return ((time_t * 1000) + (remainderNanoSeconds / 1000000)); }
        }

        public virtual long MillisRemainder
        {
            get { return (remainderNanoSeconds / 1000000); }
        }

        public virtual long MicrosRemainder
        {
            // Gives the nanoseconds left below a whole millisecond.
            get { return (remainderNanoSeconds % 1000000); }
        }

        public virtual long High
        {
            get { return high; }
        }

        public virtual long Low
        {
            get { return low; }
        }

        public virtual DateTime asDateUtc()
        {
            DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            try
            {
                // An offset beyond DateTime's range falls back to the Unix epoch itself.
                return date.AddMilliseconds(TimeAsMillis);
            }
            catch (ArgumentOutOfRangeException)
            {
                return date;
            }
        }


        /// <summary>
        /// Number of FILETIME ticks (100 ns each) between the FILETIME epoch and the Unix epoch.
        /// </summary>
        private const long skewFILETIME2timetEpochs = 116444736000000000;

        private const long ticksPerSecond = 10000000L;


        public FileTime(long low, long high)
        {
            this.low = low;
            this.high = high;
            Parse(low, high);               
        }

        private void Parse(long low, long high)
        {
            long tmpRemNanoSeconds;
            long value = ((high << 32) + low);
            // A zero count maps to the epoch; remainderNanoSeconds keeps its initial 0.
            if (value == 0)
            {
                time_t = 0;
                tmpRemNanoSeconds = 0;
                return;
            }
            value -= skewFILETIME2timetEpochs;
            // Skew plus 15,000,000 ticks gives time_t 1 and a remainder of 5,000,000 ticks, which
            // is 500,000,000 ns.
            tmpRemNanoSeconds = value % ticksPerSecond;
            value /= ticksPerSecond;
            remainderNanoSeconds = tmpRemNanoSeconds * 100;
            // Counts of whole seconds before the Unix epoch are clamped to zero.
            if (value < 0)
            {
                value = 0;
                remainderNanoSeconds = 0;
            }
            time_t = value;
        }

        public static string FormatDateTime(DateTimeFormatInfo format, DateTime date)
        {
            return date.ToString(format.FullDateTimePattern, format);
        }

        public override string ToString()
        {
            return FormatDateTime(xsdDateFormat, asDateUtc());
        }

        public virtual string toXSDString()
        {
            return FormatDateTime(xsdDateFormat, asDateUtc());
        }

        public virtual string toStandardTime()
        {
            return FormatDateTime(xsdDateFormat, asDateUtc());
        }

        /// <summary>
        /// The first eight hex digits form the low word and the next eight the high word, each with
        /// its four bytes reversed, so "78563412" yields 0x12345678. The string needs at least 16
        /// characters, or Substring throws.
        /// </summary>
        public static FileTime parseLittleEndianHex(string hex)
        {
            long low = Convert.ToInt64(hex.Substring(0, 8), 16);
            low = ((low & 0xFF) << 24 | (low & 0xFF00) << 8 | (low & 0xFF0000) >> 8 | (low & unchecked((int)0xFF000000)) >> 24);
            long high = Convert.ToInt64(hex.Substring(8, 8), 16);
            high = ((high & 0xFF) << 24 | (high & 0xFF00) << 8 | (high & 0xFF0000) >> 8 | (high & unchecked((int)0xFF000000)) >> 24);
            return new FileTime(low, high);
        }

        public static FileTime parseBigEndianHex(string hex)
        {
            // Reads the whole string as one 64-bit number and splits it into its lower and upper
            // 32 bits.
            long value = Convert.ToInt64(hex, 16);
            long low = (value & 0xFFFFFFFF);
            long high = ((value & unchecked((long)0xFFFFFFFF00000000)) >> 32);
            return new FileTime(low, high);
        }

        public override bool Equals(object obj)
        {
            if (obj is FileTime)
            {
                FileTime other = ((FileTime)(obj));
                if (((other.time_t == time_t)
                     && (other.remainderNanoSeconds == remainderNanoSeconds)))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return (time_t.GetHashCode() * 31) ^ remainderNanoSeconds.GetHashCode();
        }
    }
}
