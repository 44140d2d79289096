using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using EvidenceCenter.Base.Helpers;

namespace EvidenceCenter.Base.Time
{
	public static class TimeHelper
	{
		private const char Point = '.';
		private const char Colon = ':';
		private static readonly Regex wierdDateRegex = new Regex(@"(?<weekday>\w{3}) (?<month>\w+) (?<date>\d{1,2}) (?<time>\d{2}\:\d{2}\:\d{2}) (?<year>\d{4})", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		public static readonly DateTime TimeLineDefaultFromDate = new DateTime(2000, 1, 1);
		public static readonly DateTime TimeLineDefaultToDate = new DateTime(2039, 12, 31);

		#region Преобразование Unix времени в DateTime

		/// <summary>
		/// Преобразовать секунды, которые были в 19.01.2038,
		/// в юникс-тики от 01.01.1970 (формат гугла, osx).
		/// </summary>
		/// <param name="seconds">Время.</param>
		public static DateTime ToDateTimeUtcFromNs(double seconds)
		{
			return TimeFormatHelper.ToDateTimeUtcFromNs(seconds);
		}

		/// <summary>
		/// Преобразовать секунды, которые были в 19.01.2038,
		/// в юникс-тики от 01.01.1970 (формат гугла, osx).
		/// В локальном времени
		/// </summary>
		/// <param name="seconds">Время.</param>
		public static DateTime ToDateTimeLocalFromNs(double seconds)
		{
			return TimeFormatHelper.ToDateTimeLocalFromNs(seconds);
		}

		/// <summary>
		/// Конвертирует win32 time_t локальное время в DateTime, с учетом 2038 года. <see cref="TimeFormatHelper.ToDateTimeLocal(uint)"/>
		/// </summary>
		/// <param name="timeT">Значение в пределах от 1-го января 1970 до 19.01.2038 03:14:07.</param>
		public static DateTime ToDateTimeLocal(int timeT)
		{
			return TimeFormatHelper.ToDateTimeLocal(timeT);
		}

		/// <summary>
		/// Конвертирует win32 time_t в DateTime по Гринвичу, с учетом 2038 года. <see cref="TimeFormatHelper.ToDateTimeUtc(uint)"/>
		/// </summary>
		/// <param name="timeT">Значение в пределах от 1-го января 1970 до 19.01.2038 03:14:07.</param>
		public static DateTime ToDateTimeUtc(int timeT)
		{
			return TimeFormatHelper.ToDateTimeUtc(timeT);
		}

		public static DateTime ToDateTimeUtc(uint timeT)
		{
			return TimeFormatHelper.ToDateTimeUtc(timeT);
		}

		public static DateTime? ToDateTimeUtc(double? timeT)
		{
			return TimeFormatHelper.ToDateTimeUtc(timeT);
		}

		/// <summary>
		/// Преобразует строку, содержащую количество миллисекунд, показывающих сколько прошло со 00:00:00 1 января 1970 года
		/// (формат из браузера Mozilla), в локальное или UTC время.
		/// </summary>
		/// <param name="time">Строка, содержащая количество цифр.</param>
		/// <param name="isUtc">если <c>true</c>  то время в UTC</param>
		private static DateTime ToDateTimeFromLongString(string time, bool isUtc)
		{
			// Null, empty or non-numeric input yields DefaultDateTime.
			if (string.IsNullOrEmpty(time)) return DefaultDateTime;

			long longT;
			// Unparsable text yields DefaultDateTime, as in the variant without milliseconds.
			if (!long.TryParse(time, out longT)) return DefaultDateTime;
			DateTime dateTime;
			if (isUtc)
			{
				if (!ToDateTimeUtcLong(longT, out dateTime)) return DefaultDateTime;
			}
			else
			{
				if (!ToDateTimeLocalLong(longT, out dateTime)) return DefaultDateTime;
			}
			// Clamping to the SqlDateTime range also resets Kind to Unspecified, so callers never
			// see a Utc or Local kind from this path.
			return CorrectSqlTime(dateTime);
		}

		/// <summary>
		/// Преобразует строку, содержащую количество миллисекунд, показывающих сколько прошло со 00:00:00 1 января 1970 года
		/// (формат из браузера Mozilla), в локальное время.
		/// </summary>
		/// <param name="time">Строка, содержащая количество цифр.</param>
		public static DateTime ToDateTimeLocalFromLongString(string time)
		{
			return ToDateTimeFromLongString(time, false);
		}

		/// <summary>
		/// Преобразует строку, содержащую количество миллисекунд, показывающих сколько прошло со 00:00:00 1 января 1970 года
		/// (формат из браузера Mozilla), в UTC время.
		/// </summary>
		/// <param name="time">Строка, содержащая количество цифр.</param>
		public static DateTime ToDateTimeUtcFromLongString(string time)
		{
			return ToDateTimeFromLongString(time, true);
		}

		private static DateTime ToDateTimeFromLongStringWithoutMilliseconds(string time, bool isUtc)
		{
			if (string.IsNullOrEmpty(time)) return DefaultDateTime;
			long longT;
			if (!long.TryParse(time, out longT)) return DefaultDateTime;
			DateTime dateTime;
			// The value is in seconds and is scaled to milliseconds because ToDateTimeUtcLong and
			// ToDateTimeLocalLong take milliseconds. For example, "1000000000" becomes
			// 1000000000000 ms.
			if (isUtc? !ToDateTimeUtcLong(longT * 1000, out dateTime) : !ToDateTimeLocalLong(longT * 1000, out dateTime))
				return DefaultDateTime;
			return CorrectSqlTime(dateTime);
		}

		/// <summary>
		/// Преобразует строку, содержащую количество секунд, показывающих сколько прошло со 00:00:00 1 января 1970 года
		/// (формат из браузера Mozilla), в UTC время.
		/// </summary>
		/// <param name="time">Строка, содержащая количество цифр.</param>
		public static DateTime ToDateTimeUtcFromLongStringWithoutMilliseconds(string time)
		{
			return ToDateTimeFromLongStringWithoutMilliseconds(time, true);
		}

		/// <summary>
		/// Преобразует строку, содержащую количество секунд, показывающих сколько прошло со 00:00:00 1 января 1970 года
		/// (формат из браузера Mozilla), в локальное время.
		/// </summary>
		/// <param name="time">Строка, содержащая количество цифр.</param>
		public static DateTime ToDateTimeLocalFromLongStringWithoutMilliseconds(string time)
		{
			return ToDateTimeFromLongStringWithoutMilliseconds(time, false);
		}

		private static DateTime ToDateTimeFromLongWithoutMilliseconds(long time, bool isUtc)
		{
			DateTime dateTime;
			if (isUtc)
			{
				// Same seconds-to-milliseconds scaling as the string variant; a very large input
				// overflows the multiplication unchecked before conversion.
				if (!ToDateTimeUtcLong(time * 1000, out dateTime)) return DefaultDateTime;
			}
			else
			{
				if (!ToDateTimeLocalLong(time * 1000, out dateTime)) return DefaultDateTime;
			}
			return CorrectSqlTime(dateTime);
		}

		/// <summary>
		/// Преобразует число, содержащее количество секунд, показывающих сколько прошло со 00:00:00 1 января 1970 года
		/// (формат из браузера Mozilla), в UTC время.
		/// </summary>
		/// <param name="time">Число.</param>
		public static DateTime ToDateTimeUtcFromLongWithoutMilliseconds(long time)
		{
			return ToDateTimeFromLongWithoutMilliseconds(time, true);
		}

		private static DateTime ToDateTimeLong(string datetime, bool isUtc)
		{
			if (string.IsNullOrEmpty(datetime)) return DefaultDateTime;
			long longT;
			if (!long.TryParse(datetime, out longT))
				return DefaultDateTime;
			// The string holds DateTime.Ticks, not Unix time; a tick value outside the DateTime
			// range makes the constructor throw rather than return DefaultDateTime.
			return CorrectSqlTime(new DateTime(longT, isUtc ? DateTimeKind.Utc : DateTimeKind.Unspecified));
		}

		/// <summary>
		/// Конвертировать строковое значение, представляющее собой значение DateTimeUtc.Ticks
		/// </summary>
		/// <param name="datetime"></param>
		public static DateTime ToDateTimeLocalLong(string datetime)
		{
			return ToDateTimeLong(datetime, false);
		}

		/// <summary>
		/// Конвертировать строковое значение, представляющее собой значение DateTimeUtc.Ticks
		/// </summary>
		/// <param name="datetime"></param>
		public static DateTime ToDateTimeUtcLong(string datetime)
		{
			return ToDateTimeLong(datetime, true);
		}

		private static DateTime ToDateTime(string datetime, bool isUtc)
		{
			DateTime dateTime;

			// AssumeUniversal treats text without a zone marker as UTC; without it, such text
			// keeps an Unspecified kind.
			if (DateTime.TryParse(datetime, CultureInfo.InvariantCulture, isUtc ? DateTimeStyles.AssumeUniversal : DateTimeStyles.None, out dateTime))
			{
				return CorrectSqlTime(dateTime);
			}
			return DefaultDateTime;
		}

		/// <summary>
		/// Конвертировать строковое представление даты и времени в формате UTC.
		/// </summary>
		public static DateTime ToDateTimeUtc(string datetime)
		{
			return ToDateTime(datetime, true);
		}

		/// <summary>
		/// Конвертировать строковое представление даты и времени в локальном формате.
		/// </summary>
		public static DateTime ToDateTimeLocal(string datetime)
		{
			return ToDateTime(datetime, false);
		}

		public static bool TryParseToUtcForAllCultures(string datetimeString, out DateTime result)
		{
			// The current culture is tried first so that ambiguous day/month text follows the
			// user's settings before any other culture gets a chance.
			if (DateTime.TryParse(datetimeString, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out result)) return true;
			// Every specific culture is tried in turn and the first one that parses wins, so the
			// result for an ambiguous string depends on culture enumeration order.
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

			foreach (var culture in cultures)
			{
				if (DateTime.TryParse(datetimeString, culture.DateTimeFormat, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AdjustToUniversal, out result)) return true;
			}
			result = DefaultDateTime;
			return false;
		}

		/// <summary>
		/// Попытаться распарсить дату для всех доступных культур.
		/// Сохраняет нелокальное время.
		/// </summary>
		/// <param name="datetimeString"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		public static bool TryParseForAllCultures(string datetimeString, out DateTime result)
		{
			// This overload uses the current culture and does not adjust to UTC, so the parsed
			// value keeps whatever kind the text implies.
			if (DateTime.TryParse(datetimeString, out result)) return true;
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			foreach (var culture in cultures)
			{
				if (DateTime.TryParse(datetimeString, culture.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces, out result)) return true;
			}

			result = DefaultDateTime;
			return false;
		}

		private static bool ConvertFromUtf8(byte[] srcBytes, out DateTime result)
		{
			Encoding winTextCoding = Encoding.GetEncoding(1251);
			// Reinterprets the bytes as UTF-8 and re-encodes them to code page 1251, to recover
			// text that was decoded with the wrong code page.
			byte[] cp1251Text = Encoding.Convert(Encoding.UTF8, winTextCoding, srcBytes);
			return TryParseForAllCultures(winTextCoding.GetString(cp1251Text), out result);
		}

		public static bool TryParseForAllCultureSwapYearTime(string datetimeString, out DateTime result)
		{
			if (TryParseForAllCultures(datetimeString, out result)) return true;
			// The string is first taken as 1251 bytes that really hold UTF-8; the next step
			// instead takes its own UTF-8 bytes. The two cover opposite mis-decodings.
			var bytes = Encoding.GetEncoding(1251).GetBytes(datetimeString);
			//Попытка перекодировать utf-8 в windows-1251
			if (ConvertFromUtf8(bytes, out result)) return true;

			bytes = Encoding.UTF8.GetBytes(datetimeString);
			if (ConvertFromUtf8(bytes, out result)) return true;

			// Text of the form "weekday month day time year" is reordered to "weekday month day
			// year time" so that the culture parsers can accept it.
			var match = wierdDateRegex.Match(datetimeString);
			if (match.Success)
			{
				return TryParseForAllCultures(string.Format("{0} {1} {2} {3} {4}",
				                                             match.Result("${weekday}"), match.Result("${month}"),
				                                             match.Result("${date}"), match.Result("${year}"),
				                                             match.Result("${time}")), out result);
			}
			result = DefaultDateTime;
			return false;
		}

		/// <summary>
		/// Перевести 16-ную строку в байты и затем в дату
		/// 0x27 0xEA 0x41 0x5F 0xAC 0xD3 0xCC 0x01 == 8.08.2012 7:32:20.133 или Время 08.08.2012 11:32:20.132999
		/// </summary>
		/// <param name="hexString"></param>
		public static DateTime FromHex16(string hexString)
		{
			// The hex digits are the eight bytes of a little-endian FILETIME (UTC), in the order of
			// the example above. Invalid hex throws.
			byte[] fileTime = Enumerable.Range(0, 8).Select(i => Convert.ToByte(hexString.Substring(i * 2, 2), 16)).ToArray();
			return DateTime.FromFileTimeUtc(ByteHelper.Int64FromLE(fileTime, 0));
		}

		/// <summary>
		/// Преобразует 16-ную строку в long
		/// </summary>
		/// <param name="hexString">16-ная строка</param>
		/// <param name="time_t">Результат преобразования</param>
		/// <returns>Результат успешности преобразования</returns>
		private static bool FromHex16FileTime(string hexString, out long time_t)
		{
			return long.TryParse(hexString, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out time_t);
		}

		/// <summary>
		/// Перевести 16-ную строку в байты и затем в дату (локальное время)
		/// </summary>
		/// <param name="hexString">16-ная строка</param>
		public static bool FromHex16LocalFileTime(string hexString, out DateTime result)
		{
			result = DefaultDateTime;
			long time_t;
			return FromHex16FileTime(hexString, out time_t) && ToDateTimeLocalFileTime(time_t, out result);
		}

		/// <summary>
		/// Перевести 16-ную строку в байты и затем в дату (по Гринвичу)
		/// Время может измеряться с точностью до 100 нс, поэтому может не входить в DateTime
		/// </summary>
		/// <param name="hexString">Длинная 16ная строчка</param>
		public static bool FromHex16UtcFileTime(string hexString, out DateTime result)
		{
			result = DefaultDateTime;
			long time_t;
			return FromHex16FileTime(hexString, out time_t) && ToDateTimeUtcFileTime(time_t, out result);
		}

		/// <summary>
		/// Перевести массив 8-ми байтов в дату (локальное время)
		/// Время может измеряться с точностью до 100 нс, поэтому может не входить в DateTime
		/// </summary>
		/// <param name="hexArray">Массив из 8-ми байт</param>
		public static bool FromHexLEToFileTime(byte[] hexArray, out DateTime dateTime)
		{
			// The eight bytes are read little-endian as a FILETIME and always interpreted as local
			// time.
			return ToDateTimeLocalFileTime(ByteHelper.Int64FromLE(hexArray, 0), out dateTime);
		}

		/// <summary>
		/// преобразовать systemtime в DateTime (старые LSASS кэши windows)
		/// </summary>
		public static DateTime FromSystemtimeLocal(byte[] bytes)
		{
			if (bytes.Length != 16)
			{
				throw new ArgumentException("An array of 16 bytes is required");
			}

			// The 16 bytes form a SYSTEMTIME of eight 16-bit fields: year, month, day of week,
			// day, hour, minute, second, milliseconds. Index 2, the day of week, is skipped
			// because DateTime derives it.
			var systemtimeShorts = bytes.ToIntArrayBy2();
			return new DateTime(
				systemtimeShorts[0], systemtimeShorts[1], systemtimeShorts[3],
				systemtimeShorts[4], systemtimeShorts[5], systemtimeShorts[6],
				systemtimeShorts[7], DateTimeKind.Local);
		}

		/// <summary>
		/// Вычленить время со строки, QIP 2005 выдает дату без времени, а время отдельно
		/// </summary>
		public static DateTime GetTimeFromDateAndDaytime(string dateString, string daytimeString)
		{
			DateTime result = DefaultDateTime;
			DateTime timeResult = DefaultDateTime;
			// The time part may use dots as separators, for example "12.30.15", so dots become
			// colons before parsing. Both parse failures are ignored and fall back to
			// DefaultDateTime parts.
			DateTime.TryParse(daytimeString.Replace(Point, Colon), out timeResult);
			DateTime.TryParse(dateString, out result);
			return CorrectSqlTime(result.Date.Add(timeResult.TimeOfDay));
		}

		public static DateTime ToDateTimeUtcWinHexLong(long hundredsOfNanosecs)
		{
			DateTime dtRet = new DateTime(1601, 1, 1, 0, 0, 0);
			DateTime jan70 = new DateTime(1970, 1, 1, 0, 0, 0);

			// разница между началом отсчета 1601 года и 1970 года
			TimeSpan ts = dtRet - jan70;

			long maxValueLong = Convert.ToInt64((DateTime.MaxValue - dtRet).TotalMilliseconds);

			// convert from hundreds of nanosecs to millisecounds
			long tickEx = 10000;
			// 10000 units of 100 ns make one millisecond; the sub-millisecond remainder is
			// dropped.
			long milliseconds = hundredsOfNanosecs / tickEx;

			// Values that would pass DateTime.MaxValue are rejected here, before the conversion is
			// attempted.
			if (milliseconds + ts.TotalMilliseconds < maxValueLong)
			{
				DateTime result;
				return ToDateTimeUtcLong((long)(milliseconds + ts.TotalMilliseconds), out result) ? result : DefaultDateTime;
			}
			return DefaultDateTime;
		}

		#endregion

		#region FILETIME

		/// <summary>
		/// Конвертирует FILETIME в локальное время.
		/// </summary>
		public static bool ToDateTimeLocalFileTime(long fileTime, out DateTime result)
		{
			// Splits the 64-bit FILETIME into its low 32 bits and its high part. The high part
			// uses an arithmetic shift, so a negative value keeps its sign.
			return ToDateTimeLocalFileTime(fileTime & 0xFFFFFFFFL, fileTime >> 32, out result);
		}

		/// <summary>
		/// Конвертирует FILETIME, заданное младшей и старшей частями, в локальное время.
		/// </summary>
		public static bool ToDateTimeLocalFileTime(long dwLowDateTime, long dwHighDateTime, out DateTime result)
		{
			return ToDateTimeLocalLong(new FileTime(dwLowDateTime, dwHighDateTime).TimeAsMillis, out result);
		}

		/// <summary>
		/// Конвертирует FILETIME во время по Гринвичу.
		/// </summary>
		public static bool ToDateTimeUtcFileTime(long fileTime, out DateTime result)
		{
			return ToDateTimeUtcFileTime(fileTime & 0xFFFFFFFFL, fileTime >> 32, out result);
		}

		public static bool ToDateTimeUtcFileTime(ulong fileTime, out DateTime result)
		{
			// The shift is done on the ulong before the cast, so the high part of a value of 2^63
			// or more stays positive.
			return ToDateTimeUtcFileTime((long)fileTime & 0xFFFFFFFFL, (long)(fileTime >> 32), out result);
		}

		/// <summary>
		/// Конвертирует FILETIME, заданное младшей и старшей частями, во время по Гринвичу.
		/// </summary>
		public static bool ToDateTimeUtcFileTime(long dwLowDateTime, long dwHighDateTime, out DateTime result)
		{
			return ToDateTimeUtcLong(new FileTime(dwLowDateTime, dwHighDateTime).TimeAsMillis, out result);
		}

		#endregion

		public static bool ToDateTimeLocalLong(long timeT, out DateTime result)
		{
			return TimeFormatHelper.ToDateTimeLocalLong(timeT, out result);
		}

		public static bool ToDateTimeUtcLong(long timeT, out DateTime result)
		{
			return TimeFormatHelper.ToDateTimeUtcLong(timeT, out result);
		}

		/// <summary>
		/// Не бросает исключений -- если дата не попадает в диапазон, то возвращается DefaultDateTime.
		/// </summary>
		public static DateTime FromOADateSafe(double value)
		{
			try
			{
				// 2958466 is the first OLE date value past the end of year 9999, which
				// DateTime.FromOADate rejects.
				if (value >= 2958466)
				{
					return TimeHelper.DefaultDateTime;
				}
				return DateTime.FromOADate(value);
			}
			catch (ArgumentException)
			{
				return TimeHelper.DefaultDateTime;
			}
		}
		#region Известные и распространенные методики

		public static DateTime CorrectIcqTime(int time_t)
		{
			return ToDateTimeUtc(time_t);
		}

		#endregion

		#region Общепринятый формат специально для TimeStampInfo

		/// <summary>
		/// Общепринятый формат даты и времени.
		/// </summary>
		public static string DefaultDateTimeFormat
		{
			get { return "yyyy.MM.dd HH:mm:ss"; }
		}

		public static string FormatDate(DateTime? dateTime, string dateTimeFormat = null, bool formatDefaultDate = false)
		{
			return TimeFormatHelper.FormatDate(dateTime, dateTimeFormat, formatDefaultDate);
		}

		public static string FormatDate(DateTime dateTime, string dateTimeFormat = null, bool formatDefaultDate = false)
		{
			return TimeFormatHelper.FormatDate(dateTime, dateTimeFormat, formatDefaultDate);
		}

		/// <summary>
		/// Форматировать не более чем до дня, так как в этом случае время может быть неправильное (см. для SMS) 
		/// (атрибут Unknowing time), если дату считать точной то время так или иначе назначить можно.
		/// </summary>
		/// <param name="dateTime"></param>
		public static string FormatDateUnknowingTime(DateTime dateTime)
		{
			return TimeFormatHelper.FormatDateUnknowingTime(dateTime);
		}

		/// <summary>
		/// Форматировать Дату без Времени.
		/// </summary>
		public static string FormatDateWithoutTime(DateTime? date, bool formatDefaultDate = false)
		{
			return TimeFormatHelper.FormatDateWithoutTime(date, formatDefaultDate);
		}

		public static string FormatDateWithoutTime(DateTime date, bool formatDefaultDate = false)
		{
			return TimeFormatHelper.FormatDateWithoutTime(date, formatDefaultDate);
		}

		public static string FormatTime(TimeSpan time, string timeFormat = null)
		{
			return TimeFormatHelper.FormatTime(time, timeFormat);
		}

		/// <summary>
		/// Разобрать дату в общепринятом формате.
		/// </summary>
		public static bool ParseDate(string dateStr, out DateTime dateTime)
		{
			return DateTime.TryParseExact(dateStr, DefaultDateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
		}

		#endregion Общепринятый формат специально для TimeStampInfo

		#region Формат для SQL CE 'yyyy-MM-dd HH:mm:ss.FFFFFFF'

		private const string DateTimeFormatSql = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

		public static string FormatDateSql(DateTime dateTime)
		{
			if (TimeFormatHelper.IsDefault(dateTime))
				return string.Empty;
			return dateTime.ToString(DateTimeFormatSql);
		}

		/// <summary>
		/// Разобрать дату в формате для SQL.
		/// </summary>
		public static bool ParseDateSql(string dateStr, out DateTime dateTime)
		{
			return DateTime.TryParseExact(dateStr, DateTimeFormatSql, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
		}

		/// <summary>
		/// Если попалась недопустимая в их тип дата, то присваивается крайняя граница.
		/// </summary>
		public static DateTime CorrectSqlTime(DateTime? unsafeTime)
		{
			// A null value clamps to the SQL minimum, not to DefaultDateTime.
			if (!unsafeTime.HasValue) return SqlDateTime.MinValue.Value;
			if (unsafeTime < SqlDateTime.MinValue.Value) return SqlDateTime.MinValue.Value;
			if (unsafeTime > SqlDateTime.MaxValue.Value) return SqlDateTime.MaxValue.Value;
			return DateTime.SpecifyKind(unsafeTime.Value, DateTimeKind.Unspecified);
		}

		#endregion

		public static DateTime GetLocalDateFromDayAndTime(string yearString, string monthString, string dayString, string time)
		{
			if (string.IsNullOrEmpty(yearString) || string.IsNullOrEmpty(monthString) || string.IsNullOrEmpty(dayString))
				return DefaultDateTime;
			int year;
			int month;
			int day;
			if (!int.TryParse(yearString, out year) || !int.TryParse(monthString, out month) || !int.TryParse(dayString, out day))
				return DefaultDateTime;

			TimeSpan timeSpan;
			// An invalid year, month or day throws here, since only parsing was checked above.
			DateTime dateTime = new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Unspecified);
			if (String.IsNullOrEmpty(time))
				return dateTime;
			if (TimeSpan.TryParse(time, out timeSpan))
			{
				dateTime = dateTime.Add(timeSpan);
			}
			return CorrectSqlTime(dateTime);
		}

		/// <summary>
		/// Значение DefaultDateTime, когда получить реальное время полученного значения не удалось.
		/// </summary>
		public static DateTime DefaultDateTime
		{
			get { return TimeFormatHelper.DefaultDateTime; }
		}

		/// <summary>
		/// Значение DefaultDateTime в формате для SQL.
		/// </summary>
		public static string DefaultFormattedSqlDateTime
		{
			get { return DefaultDateTime.ToString(DateTimeFormatSql); }
		}

		/// <summary>
		/// Преобразует число, содержащее количество микросекунд, показывающих сколько прошло со 00:00:00 1 января 1601 года
		/// (формат из браузера Google Chrome), в UTC время.
		/// </summary>
		/// <param name="googleTime">Количество микросекунд, прошедших с 00:00:00 1 января 1601 года.</param>
		public static DateTime GetGoogleTimeUtc(long googleTime)
		{
			// 11644473600000000 µs is the distance from 1601 to 1970. For example,
			// 13000000000000000 − 11644473600000000 = 1355526400000000 µs, which is 1355526400 s;
			// sub-second precision is dropped.
			return ToDateTimeUtcFromLongWithoutMilliseconds((googleTime - 11644473600000000L) / 1000000L);
		}

		/// <summary>
		/// Получить дату из количества секунд, прошедших с 00:00:00 1 января 2001 года (UTC).
		/// </summary>
		public static DateTime? FromRealToDate(string timestamp)
		{
			if (String.IsNullOrEmpty(timestamp))
				return null;

			// A fixed "." decimal separator keeps fractional seconds parsing the same in every
			// culture.
			var provider = new NumberFormatInfo { NumberDecimalSeparator = "." };
			double seconds;
			if (Double.TryParse(timestamp, NumberStyles.Float, provider, out seconds))
			{
				// A value outside the TimeSpan or DateTime range throws instead of returning null.
				var timespan = TimeSpan.FromSeconds(seconds);
				var initialTime = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				return initialTime.Add(timespan);
			}

			return null;
		}

		private static byte[] StringToByteArray(String hex)
		{
			// Takes two hex characters per byte; an odd-length string throws on its last
			// character.
			return Enumerable.Range(0, hex.Length)
				.Where(x => x % 2 == 0)
				.Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
				.ToArray();
		}

		/// <summary>
		/// Перевести 16-ную строку в байты и затем в дату (по Гринвичу)
		/// Время может измеряться с точностью до 100 нс, поэтому может не входить в DateTime
		/// </summary>
		/// <param name="hex">Длинная 16ная строчка</param>
		public static bool ToDateTimeUtclFromWinHex64(String hex, out DateTime time)
		{
			time = DefaultDateTime;

			// Сначало разделим на байты
			byte[] bytes = StringToByteArray(hex);

			if (bytes.Length != 8)
				return false;

			// BitConverter uses the machine's byte order, so the hex text is read as a
			// little-endian FILETIME on common hardware.
			try
			{
				time = DateTime.FromFileTimeUtc(BitConverter.ToInt64(bytes, 0));
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
			return true;
		}

		#region Преобразование TimeT в DateTime

		/// <summary>
		/// Конвертировать дату для времени <see cref="DateTimeKind"/>.
		/// Если это значение <see cref="DateTime.MinValue"/> то возвращает
		/// <see cref="double.MinValue"/>
		/// </summary>
		public static double ConvertDateToUnixTime(DateTime datetime, bool isLocalTime = false)
		{
			// Dates outside 2000-01-01 .. 2039-12-31 map to the double.MinValue marker, which
			// ConvertUnixTimeToDate turns back into an empty DateTime.
			if (datetime < TimeLineDefaultFromDate || datetime >= TimeLineDefaultToDate)
				return double.MinValue;
			return datetime.Subtract(isLocalTime ? TimeFormatHelper.OriginLocal : TimeFormatHelper.OriginUtc).TotalSeconds;
		}

		/// <summary>
		/// Конвертировать дату в <see cref="DateTimeKind"/>. Если задано <see cref="double.MinValue"/>
		/// то возвращает <see cref="DateTime.MinValue"/>
		/// </summary>
		/// <param name="unixTime"></param>
		public static DateTime ConvertUnixTimeToDate(double unixTime, bool isLocalTime = false)
		{
			if (unixTime == double.MinValue)
				return new DateTime();
			return (isLocalTime ? TimeFormatHelper.OriginLocal : TimeFormatHelper.OriginUtc).Add(TimeSpan.FromSeconds(unixTime));
		}

		/// <summary>
		/// Конвертировать в миллисекунды юникс времени.
		/// </summary>
		/// <returns></returns>
		public static long DateUtcToLongUnixTime(DateTime date)
		{
			var origin = TimeFormatHelper.OriginUtc;
			// Default dates and dates up to the epoch give 0, so 0 stands for both "unknown" and
			// "epoch".
			return TimeFormatHelper.IsDefault(date) || date <= origin ? 0 : (long)(date - origin).TotalMilliseconds;
		}

		/// <summary>
		/// Конвертировать в секунды time_t.
		/// </summary>
		/// <returns></returns>
		public static int DateUtcTogUnixTime(DateTime date)
		{
			var origin = TimeFormatHelper.OriginUtc;
			// The int cast truncates seconds and wraps after 2038-01-19 03:14:07 UTC.
			return TimeFormatHelper.IsDefault(date) || date <= origin ? 0 : (int)(date - origin).TotalSeconds;
		}

		/// <summary>
		/// Конвертировать в секунды нс-этой.
		/// </summary>
		/// <returns></returns>
		public static double DateUtcToNsTime(DateTime date)
		{
			var origin = TimeFormatHelper.NsOriginUtc;
			return TimeFormatHelper.IsDefault(date) || date <= origin ? 0 : (date - origin).TotalSeconds;
		}

		#endregion Конвертирование времени
	}
}
