/*
 * Converts a time between UTC and the wall clock of one time zone, returning results of
 * Unspecified kind and passing default values through unchanged. The static pair returns whichever
 * of two times is already set and otherwise derives it from the other. For the zone it takes the
 * argument first, then the current case zone, then the machine zone.
 */
using System;

namespace EvidenceCenter.Base.Time
{
	public class TimeZoneHelper
	{
		private readonly TimeZoneInfo timeZone;

		public TimeZoneHelper(TimeZoneInfo timeZone)
		{
			this.timeZone = timeZone;
		}

		/// <summary>
		/// Переводит локальное время в UTC время
		/// </summary>
		private DateTime GetUtcByLocalTimeValue(DateTime localTime)
		{
			// Without a zone no conversion is possible, so any input yields DefaultDateTime.
			if (timeZone == null)
				return TimeHelper.DefaultDateTime;

			if (TimeFormatHelper.IsDefault(localTime))
				return localTime;

			switch (localTime.Kind)
			{
				case DateTimeKind.Utc:
					return localTime;
				case DateTimeKind.Local:
					return localTime.ToUniversalTime();
				default:
					// An Unspecified value is taken as wall-clock time in the held zone.
					return TimeZoneInfo.ConvertTime(localTime, timeZone, TimeZoneInfo.Utc);
			}
		}

		/// <summary>
		/// Переводит локальное время в UTC время
		/// </summary>
		/// <returns> Время по Гринвичу </returns>
		public DateTime GetUtcByLocalTime(DateTime localTime)
		{
			return DateTime.SpecifyKind(GetUtcByLocalTimeValue(localTime), DateTimeKind.Unspecified);
		}

		/// <summary>
		/// Переводит UTC время в локальное время
		/// </summary>
		private DateTime GetLocalByUtcTimeValue(DateTime utcTime)
		{
			if (timeZone == null)
				return TimeHelper.DefaultDateTime;

			if (TimeFormatHelper.IsDefault(utcTime))
				return utcTime;

			// ConvertTime rejects a Local-kind value when the source zone is UTC, so such a value
			// is converted to UTC first; an Unspecified value is read as UTC.
			if (utcTime.Kind == DateTimeKind.Local)
			{
				utcTime = utcTime.ToUniversalTime();
			}
			return TimeZoneInfo.ConvertTime(utcTime, TimeZoneInfo.Utc, timeZone);
		}

		/// <summary>
		/// Переводит UTC время в локальное время
		/// </summary>
		/// <returns>Локальное время по таймзоне</returns>
		public DateTime GetLocalByUtcTime(DateTime utcTime)
		{
			return DateTime.SpecifyKind(GetLocalByUtcTimeValue(utcTime), DateTimeKind.Unspecified);
		}

		public static DateTime GetLocalTime(DateTime localTime, DateTime utcTime, TimeZoneInfo timeZone)
		{
			// A local time that is already set is returned as is, keeping its kind.
			if (!TimeFormatHelper.IsDefault(localTime))
				return localTime;
			var timeZoneInfo = timeZone ?? EvidenceCenter.Base.ApplicationEnvironment.CurrentCase.TimeZone ?? TimeZoneInfo.Local;
			return new TimeZoneHelper(timeZoneInfo).GetLocalByUtcTime(utcTime);
		}

		public static DateTime GetUtcTime(DateTime utcTime, DateTime localTime, TimeZoneInfo timeZone)
		{
			if (!TimeFormatHelper.IsDefault(utcTime))
				return utcTime;
			var timeZoneInfo = timeZone ?? EvidenceCenter.Base.ApplicationEnvironment.CurrentCase.TimeZone ?? TimeZoneInfo.Local;
			return new TimeZoneHelper(timeZoneInfo).GetUtcByLocalTime(localTime);
		}
	}
}
