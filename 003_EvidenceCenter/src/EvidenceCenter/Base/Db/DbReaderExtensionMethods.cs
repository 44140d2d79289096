using System;
using System.Data.Common;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.Base.Db
{
	public static class DbReaderExtensionMethods
	{
		/// <summary>
		/// DBNull, unparsable strings and other types all become default(DateTime) before the time
		/// correction is applied.
		/// </summary>
		public static DateTime GetDateTimeValue(
			this DbDataReader reader,
			string columnName)
		{
			var value = reader[columnName];
			DateTime parsed;
			var timestamp = (value is DBNull) ? default(DateTime)
			                                  : (value is string) ? (TimeHelper.ParseDateSql((string)value, out parsed) ? parsed : default(DateTime))
			                                  : (value is DateTime) ? (DateTime)value : default(DateTime);

			return TimeHelper.CorrectSqlTime(timestamp);
		}

		/// <summary>
		/// Integer value of the column; DBNull gives 0.
		/// </summary>
		public static int GetIntValue(this DbDataReader reader, string columnName)
		{
			return SqlValueConverter.GetIntValue(reader[columnName]);
		}

		/// <summary>
		/// Value of the column converted to T; DBNull gives default(T), or null for a nullable T.
		/// </summary>
		public static T GetTypedValue<T>(this DbDataReader reader, string columnName)
		{
			return SqlValueConverter.GetTypedValue<T>(reader[columnName]);
		}

		/// <summary>
		/// Date value of the column, marked as UTC.
		/// </summary>
		public static DateTime GetDateTimeUtcValue(this DbDataReader reader, string columnName)
		{
			return DateTime.SpecifyKind(reader.GetTypedValue<DateTime>(columnName), DateTimeKind.Utc);
		}

		/// <summary>
		/// Fills the item's properties named in FieldNamesToLoad from the columns of the same name in
		/// the current row; columns the row lacks are skipped.
		/// </summary>
		internal static T ReadFields<T>(this DbDataReader reader, T item) where T : IDataModelView
		{
			for (int i = 0; i < reader.FieldCount; i++)
			{
				string name = reader.GetName(i);
				if (!item.FieldNamesToLoad.Contains(name))
					continue;
				var property = item.GetType().GetProperty(name);
				if (property != null && property.CanWrite)
					property.SetValue(item, SqlValueConverter.GetTypedValue(reader.GetValue(i), property.PropertyType), null);
			}
			return item;
		}
	}
}
