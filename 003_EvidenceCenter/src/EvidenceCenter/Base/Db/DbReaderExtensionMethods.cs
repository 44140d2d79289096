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
	}
}
