using System;
using System.Globalization;

namespace EvidenceCenter.Base.Db
{
	/// <summary>
	/// Converts values read from a database to CLR types. Null and DBNull give the default value of
	/// the type; numbers, text and dates are converted culture-invariantly.
	/// </summary>
	public static class SqlValueConverter
	{
		public static int GetIntValue(object value)
		{
			return IsNull(value) ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static T GetTypedValue<T>(object value)
		{
			return (T)GetTypedValue(value, typeof(T));
		}

		/// <summary>
		/// Converts value to type; a nullable type keeps null, an enum takes the stored number, and a
		/// date may be stored as text.
		/// </summary>
		public static object GetTypedValue(object value, Type type)
		{
			Type underlyingType = Nullable.GetUnderlyingType(type);
			if (IsNull(value))
				return underlyingType != null || !type.IsValueType ? null : Activator.CreateInstance(type);

			Type targetType = underlyingType ?? type;
			if (targetType.IsInstanceOfType(value))
				return value;
			if (targetType.IsEnum)
				return Enum.ToObject(targetType, Convert.ToInt64(value, CultureInfo.InvariantCulture));
			if (targetType == typeof(DateTime) && value is string)
				return ParseDateTime((string)value);
			if (targetType == typeof(string) && value is byte[])
				return System.Text.Encoding.UTF8.GetString((byte[])value);
			return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
		}

		private static bool IsNull(object value)
		{
			return value == null || value is DBNull;
		}

		private static DateTime ParseDateTime(string text)
		{
			DateTime result;
			return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
				? result
				: default(DateTime);
		}
	}
}
