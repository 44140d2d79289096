using System;
using System.Globalization;

namespace EvidenceCenter.Base.Time
{
	/// <summary>
	/// Time origins, conversions of time_t and millisecond counts to DateTime, and formatting in the
	/// common "yyyy.MM.dd HH:mm:ss" form. DefaultDateTime marks a time that could not be read; it is
	/// formatted as an empty string unless asked otherwise.
	/// </summary>
	public static class TimeFormatHelper
	{
		private const string DateWithoutTimeFormat = "yyyy.MM.dd";
		private const string DefaultTimeSpanFormat = @"hh\:mm\:ss";

		/// <summary>
		/// Milliseconds from OriginUtc to DateTime.MinValue and to DateTime.MaxValue.
		/// </summary>
		private static readonly long minMilliseconds = (long)(DateTime.MinValue - new DateTime(1970, 1, 1)).TotalMilliseconds;
		private static readonly long maxMilliseconds = (long)(DateTime.MaxValue - new DateTime(1970, 1, 1)).TotalMilliseconds;

		/// <summary>
		/// Value of a time that could not be read.
		/// </summary>
		public static DateTime DefaultDateTime
		{
			get { return DateTime.MinValue; }
		}

		public static bool IsDefault(DateTime dateTime)
		{
			return dateTime == DefaultDateTime;
		}

		/// <summary>
		/// Unix epoch, 1970-01-01 00:00:00 UTC.
		/// </summary>
		public static DateTime OriginUtc
		{
			get { return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); }
		}

		/// <summary>
		/// Unix epoch in local time.
		/// </summary>
		public static DateTime OriginLocal
		{
			get { return OriginUtc.ToLocalTime(); }
		}

		/// <summary>
		/// Epoch of NSDate (OS X, iOS), 2001-01-01 00:00:00 UTC.
		/// </summary>
		public static DateTime NsOriginUtc
		{
			get { return new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc); }
		}

		/// <summary>
		/// Seconds since NsOriginUtc to UTC time; DefaultDateTime when out of range.
		/// </summary>
		public static DateTime ToDateTimeUtcFromNs(double seconds)
		{
			DateTime result;
			return ToDateTimeUtcLong(NsOriginUtc, seconds * 1000, out result) ? result : DefaultDateTime;
		}

		public static DateTime ToDateTimeLocalFromNs(double seconds)
		{
			DateTime result = ToDateTimeUtcFromNs(seconds);
			return IsDefault(result) ? result : result.ToLocalTime();
		}

		/// <summary>
		/// time_t (seconds since 1970) to UTC time. A negative value is a time_t past 2038-01-19
		/// 03:14:07 that overflowed into the sign bit, so it is read as unsigned.
		/// </summary>
		public static DateTime ToDateTimeUtc(int timeT)
		{
			return ToDateTimeUtc(unchecked((uint)timeT));
		}

		public static DateTime ToDateTimeUtc(uint timeT)
		{
			return OriginUtc.AddSeconds(timeT);
		}

		public static DateTime? ToDateTimeUtc(double? timeT)
		{
			if (!timeT.HasValue)
				return null;
			DateTime result;
			return ToDateTimeUtcLong(OriginUtc, timeT.Value * 1000, out result) ? result : (DateTime?)null;
		}

		public static DateTime ToDateTimeLocal(int timeT)
		{
			return ToDateTimeUtc(timeT).ToLocalTime();
		}

		/// <summary>
		/// Milliseconds since 1970 to UTC time; false and DefaultDateTime when out of range.
		/// </summary>
		public static bool ToDateTimeUtcLong(long timeT, out DateTime result)
		{
			return ToDateTimeUtcLong(OriginUtc, timeT, out result);
		}

		/// <summary>
		/// Milliseconds since 1970 to local time; false and DefaultDateTime when out of range.
		/// </summary>
		public static bool ToDateTimeLocalLong(long timeT, out DateTime result)
		{
			if (!ToDateTimeUtcLong(timeT, out result))
				return false;
			result = result.ToLocalTime();
			return true;
		}

		private static bool ToDateTimeUtcLong(DateTime origin, double milliseconds, out DateTime result)
		{
			double fromMinValue = milliseconds + (origin - OriginUtc).TotalMilliseconds;
			if (double.IsNaN(fromMinValue) || fromMinValue < minMilliseconds || fromMinValue > maxMilliseconds)
			{
				result = DefaultDateTime;
				return false;
			}
			result = origin.AddMilliseconds(milliseconds);
			return true;
		}

		public static string FormatDate(DateTime? dateTime, string dateTimeFormat = null, bool formatDefaultDate = false)
		{
			return dateTime.HasValue ? FormatDate(dateTime.Value, dateTimeFormat, formatDefaultDate) : string.Empty;
		}

		/// <summary>
		/// Formats the date with the given format, or with TimeHelper.DefaultDateTimeFormat; the
		/// default date gives an empty string unless formatDefaultDate is set.
		/// </summary>
		public static string FormatDate(DateTime dateTime, string dateTimeFormat = null, bool formatDefaultDate = false)
		{
			if (IsDefault(dateTime) && !formatDefaultDate)
				return string.Empty;
			return dateTime.ToString(dateTimeFormat ?? TimeHelper.DefaultDateTimeFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Formats the day only, for times whose time of day is not known.
		/// </summary>
		public static string FormatDateUnknowingTime(DateTime dateTime)
		{
			return FormatDateWithoutTime(dateTime);
		}

		public static string FormatDateWithoutTime(DateTime? date, bool formatDefaultDate = false)
		{
			return date.HasValue ? FormatDateWithoutTime(date.Value, formatDefaultDate) : string.Empty;
		}

		public static string FormatDateWithoutTime(DateTime date, bool formatDefaultDate = false)
		{
			return FormatDate(date, DateWithoutTimeFormat, formatDefaultDate);
		}

		/// <summary>
		/// Formats a duration, by default as hours, minutes and seconds ("01:02:03").
		/// </summary>
		public static string FormatTime(this TimeSpan time, string timeFormat = null)
		{
			return time.ToString(timeFormat ?? DefaultTimeSpanFormat, CultureInfo.InvariantCulture);
		}
	}
}
