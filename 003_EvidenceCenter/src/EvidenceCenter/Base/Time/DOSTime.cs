/*
 * Decodes a packed 16-bit DOS date word and 16-bit DOS time word into calendar fields at
 * construction, clamping each field into range, and exposes them as a UTC DateTime. The
 * constructor runs both parsers once, so the fields never change afterwards. asDateUtc and
 * ToString read these fields, while Equals and GetHashCode use only the two raw packed words.
 */
using System;
using System.Globalization;

namespace EvidenceCenter.Base.Time
{
    public sealed class DOSTime : IDateTime
    {
        private static readonly DateTimeFormatInfo xsdDateFormat = new DateTimeFormatInfo { FullDateTimePattern = "yyyy-MM-dd'T'HH:mm:ss" };
        private static readonly DateTimeFormatInfo regularDateFormat = new DateTimeFormatInfo { FullDateTimePattern = "MM/dd/yyyy HH:mm:ss.SSS" };

        private readonly int date;
        private readonly int time;

        private int year;
        private int month;
        private int day;
        private int hour;
        private int minute;
        private int second;


        public DOSTime(int date, int time)
        {
            this.date = date;
            this.time = time;
            ParseTime();
            ParseDate();
        }

        /// <summary>
        /// Clamps value into [min, max]; a month field of 0 becomes 1, and an hour field of 31
        /// becomes 23.
        /// </summary>
        private int MakeValid(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(value, max));
        }

        /// <summary>
        /// Time word: bits 0-4 hold seconds halved, bits 5-10 minutes and bits 11-15 hours; (13
        /// &lt;&lt; 11) | (45 &lt;&lt; 5) | 7 gives 13:45:14.
        /// </summary>
        private void ParseTime()
        {
            second = MakeValid((time & 0x1F) * 2, 0, 59);
            minute = MakeValid((time & 0x7E0) >> 5, 0, 59);
            hour = MakeValid((time & 0xF800) >> 11, 0, 23);
        }

        /// <summary>
        /// Date word: bits 0-4 hold the day, bits 5-8 the month and bits 9-15 the years added to
        /// 1980.
        /// </summary>
        private void ParseDate()
        {
            day = MakeValid(date & 0x1F, 1, 31);
            month = MakeValid((date & 0x1E0) >> 5, 1, 12);
            year = MakeValid(((date & 0xFE00) >> 9) + 1980, 1, 9999);
        }

        private bool IsDefault
        {
            get { return hour == 0 && minute == 0 && second == 0 && day == 1 && month == 1 && year == 1980; }
        }


        public DateTime asDateUtc()
        {
            // Clamping does not keep a day within its month's length, so a day past the month's
            // end returns TimeHelper.DefaultDateTime instead of reaching the DateTime constructor.
            // All-zero words decode to 1980-01-01 00:00:00, which also returns the default.
            if (DateTime.DaysInMonth(year, month) < day || IsDefault)
                return TimeHelper.DefaultDateTime;

            return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
        }


        private static string FormatDateTime(DateTimeFormatInfo format, DateTime date)
        {
            return date.ToString(format.FullDateTimePattern, format);
        }

        public override string ToString()
        {
            return FormatDateTime(xsdDateFormat, asDateUtc());
        }

        /// <summary>
        /// Compares the raw words, so two inputs that clamp to the same fields are still unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DOSTime)
            {
                DOSTime other = ((DOSTime)(obj));
                if (((other.date == date)
                     && (other.time == time)))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return (date * 397) ^ time;
        }
    }
}
