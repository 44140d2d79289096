/*
 * Gives static access to the data-model operations of the main database. Every call reads
 * ApplicationEnvironment.MainDbInstance.ModelHelper again and forwards to it, so results follow
 * whichever main database instance is current at call time. Several overloads first tie rows to a
 * parent record and then hand on the result: they name a column as the parent entity name plus
 * "Id" and compare it with the given id through SqlExpression. Criteria are SQL fragments held as
 * strings and combined with SqlExpression.And and SqlDetachedCriteria.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace EvidenceCenter.Base.Db
{
	public static class ModelHelper
	{
		/// <summary>
		/// Resolved on each access rather than cached, so a change of main database is picked up by
		/// the next call.
		/// </summary>
		static ModelHelperInstance Instance
		{
			get
			{
				return ApplicationEnvironment.MainDbInstance.ModelHelper;
			}
		}

		/// <summary>
		/// Wraps each criterion in parentheses, joins them with AND, and ANDs the result with the
		/// parent criterion through SqlDetachedCriteria.Add.
		/// </summary>
		public static string AddSqlCriterions(string parentCriteria, IEnumerable<string> criterions)
		{
			return SqlDetachedCriteria.Add(parentCriteria, criterions);
		}

		public static void DeleteRelatedContent<T1>(string tableName, string column, IList<T1> parentInstance)
			where T1 : IKeyAbstraction
		{
			Instance.DeleteRelatedContent(tableName, column, parentInstance);
		}


		public static void DeleteContentByCondition(string tableName, string where)
		{
			Instance.DeleteContentByCondition(tableName, where);
		}

		public static IEnumerable<T> CreateDataItems<T>(DbDataReader reader, object additionArg)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.CreateDataItems<T>(reader, additionArg);
		}

		public static int InsertItems<T>(IEnumerable<T> items)
			where T : class, IDataModelView
		{
			return Instance.InsertItems(items);
		}

		public static void Update<T>(T item, IEnumerable<string> fields, IEnumerable<object> values)
			where T : class, IDataModelView
		{
			Instance.Update(item, fields, values);
		}

		public static T FindOne<T>(string sliceCriterion, object additionalArg = null)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.FindOne<T>(sliceCriterion, additionalArg);
		}

		public static T FindOne<T>(int Id, object additionalArg = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.FindOne<T>(Id, additionalArg);
		}

		/// <summary>
		/// Single-order paging overload; it forwards with null as the last argument of the instance
		/// method.
		/// </summary>
		public static IEnumerable<T> GetNextItems<T>(int fromIndex, Order orderBy, int rowsOnPage,
		                                             string sliceCriteria, object additionalArg)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.GetNextItems<T>(fromIndex, orderBy, rowsOnPage, sliceCriteria, additionalArg, null);
		}

		public static IEnumerable<T> GetNextItems<T>(
			string join,
			int fromIndex, IList<Order> orderBy,
			int rowsOnPage,
			string sliceCriteria,
			object additionalArg)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.GetNextItems<T>(join, fromIndex, orderBy, rowsOnPage, sliceCriteria, additionalArg);
		}

		public static IEnumerable<T> AllItems<T>(Order orderBy, string sliceCriteria, object additionalArg, Group groupBy = null)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.AllItems<T>(orderBy, sliceCriteria, additionalArg, groupBy);
		}

		public static int CountItems<T>()
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.CountItems<T>();
		}

		public static int CountItems<T>(string masterEntityName, int id)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return CountItems<T>(masterEntityName, id, string.Empty);
		}

		/// <summary>
		/// Example: masterEntityName "Parent", id 5 and slice "X &gt; 1" give Eq("ParentId", 5)
		/// ANDed with "X &gt; 1". A null or empty slice leaves only the parent filter.
		/// </summary>
		public static int CountItems<T>(string masterEntityName, int id, string sliceCriteria) 
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			var masterEntityFilter = SqlExpression.Eq(masterEntityName + "Id", id);
			if (!string.IsNullOrEmpty(sliceCriteria))
				masterEntityFilter = SqlExpression.And(masterEntityFilter, sliceCriteria);

			return CountItems<T>(masterEntityFilter);
		}

		/// <summary>
		/// Passing null as the first argument resolves to the join/criteria overload, so the count
		/// runs with no join.
		/// </summary>
		public static int CountItems<T>(string sliceCriteria)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return CountItems<T>(null, sliceCriteria);
		}

		/// <summary>
		/// Only builds the text of the count query for the table, with no join; nothing is executed
		/// here.
		/// </summary>
		public static string CountItemsSql(string sliceCriteria, string tableName)
		{
			return SqlQueryFormater.FormatCountQuery(null, tableName, sliceCriteria);
		}

		public static int CountItems<T>(string join, string sliceCriteria)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.CountItems<T>(join, sliceCriteria);
		}

		public static int CountItemsBefore<T>(
			string masterEntityName, int id, object propertyValue,
			string property,
			IKeyAbstraction keyAbstraction,
			bool isAscending)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return CountItemsBefore<T>(masterEntityName, id, propertyValue, property, keyAbstraction, isAscending, null);
		}

		/// <summary>
		/// Turns the parent name and id into the same "&lt;name&gt;Id" equality filter that
		/// CountItems uses, and forwards it as the master criterion.
		/// </summary>
		public static int CountItemsBefore<T>(
			string masterEntityName, int id, object propertyValue,
			string property,
			IKeyAbstraction keyAbstraction,
			bool isAscending,
			string filterCriteria)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			var compositeForMasterId = SqlExpression.Eq(masterEntityName + "Id", id);
			return CountItemsBefore<T>(compositeForMasterId, propertyValue, property, keyAbstraction, isAscending,filterCriteria);
		}

		public static int CountItemsBefore<T>(
			string masterCriterion, object propertyValue,
			string property,
			IKeyAbstraction keyAbstraction,
			bool isAscending,
			string filterCriteria)
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.CountItemsBefore<T>(masterCriterion, propertyValue, property, keyAbstraction, isAscending, filterCriteria);
		}

		/// <summary>
		/// Reads from index 0 with no order and int.MaxValue rows per page, so every matching row
		/// is read in one page.
		/// </summary>
		[System.Obsolete("This method has potentional OOM problem. Use AllItems instead")]
		public static IEnumerable<T> FindAll<T>(string whereCriterion, object additionalArg = null) 
			where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return GetNextItems<T>(0, null, int.MaxValue, whereCriterion, additionalArg);
		}

		public static IEnumerable<T> FindAll<T>(string masterEntityName, int masterEntityId, string sliceCriteria, 
			object additionalArg = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			// The column name is the parent entity name with "Id" appended.
			var masterCriteria = SqlExpression.Eq(masterEntityName + "Id", masterEntityId);
			string criteria = SqlExpression.And(sliceCriteria, masterCriteria);
			// No ordering is applied; all matching rows go through AllItems.
			return AllItems<T>(null, criteria, additionalArg);
		}

		public static T FindByCriterions<T>(string masterEntityName, int masterEntityId, int detailEntityId,
		                                    string detachedCriteria) 
											where T : IDbReaderConstructable<T>, IDataModelView, new()
		{
			return Instance.FindByCriterions<T>(masterEntityName, masterEntityId, detailEntityId, detachedCriteria);
		}
	}
}
