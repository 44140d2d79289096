/*
 * Sort key for queries: a column name plus a direction, printed by ToString as "Column ASC" or
 * "Column DESC". Guid is only stored.
 */
using System;

namespace EvidenceCenter.Base.Db
{
	public class Order
	{
		public Guid Guid;
		public string Column;
		public bool IsAscending;

		public Order()
		{
		}

		public Order(Guid columnGuid, string column, bool isAscending)
		{
			Guid = columnGuid;
			Column = column;
			IsAscending = isAscending;
		}

		public override string ToString()
		{
			return Column + (IsAscending ? " ASC" : " DESC");
		}
	}
}
