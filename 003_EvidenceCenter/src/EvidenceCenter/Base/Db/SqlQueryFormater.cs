/*
 * Builds engine-specific SQL text and ADO.NET commands for the DatabaseInstance it wraps, choosing
 * between SQL Server and SQLite from that instance's DbEngine on each call. Insert and update
 * commands are bound to the instance's write connection and get one named parameter per field,
 * with no values set. The count command gets no connection at all. Select queries add WHERE, GROUP
 * BY, ORDER BY and paging: LIMIT/OFFSET on SQLite, TOP plus ROW_NUMBER on SQL Server. A filter
 * that mentions metaProps pulls in a MetaPropertyValue subquery. Any other engine yields null or
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;

namespace EvidenceCenter.Base.Db
{
	public sealed class SqlQueryFormater
	{
		#region variables

		/// <summary>
		/// Alias of the MetaPropertyValue subquery. Any filter text containing it triggers
		/// PatchQueryForMetadataFilter.
		/// </summary>
		private const string               MetaPropsAliasName = "metaProps";
		private readonly DatabaseInstance  dbInstance;

		#endregion //variables

		public SqlQueryFormater(DatabaseInstance dbInstance) { this.dbInstance = dbInstance; }

		/// <summary>
		/// Creates parameter entry
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public DbParameter CreateParameter(string columnName, object value)
		{
			var engine = dbInstance.DbEngine;
			// The name is the column prefixed with '@', matching the '@column' placeholders the
			// insert and update builders write; e.g. Title becomes @Title.
			var paramName = "@" + columnName;

			switch (engine) {
				case DbEngine.MsSql: return new SqlParameter(paramName, value);
				case DbEngine.SqlLite: return new SQLiteParameter(paramName, value);
				default: return null;
			}
		}

		public static string GetAttachedTableName(string attachedDbName, string tableName)
		{
			// Qualifies a table with an attached database alias; e.g. attached_cases_db and Items
			// give attached_cases_db.Items.
			tableName = string.Format("{0}.{1}", attachedDbName, tableName);
			return tableName;
		}

		public static string GetAttachedDbName(SqliteDatabaseInstance instance)
		{
			// Dots are replaced by underscores so the alias is a plain identifier; e.g. FileName
			// cases.db gives attached_cases_db.
			return string.Format("attached_{0}", instance.FileName).Replace('.', '_');
		}

		public string FormatAttachQuery(SqliteDatabaseInstance instanceToAttach, string aliasName)
		{
			// A null instance or empty alias yields null, and so does SQL Server, which has no
			// ATTACH branch here, so callers can receive a null query.
			if (instanceToAttach == null || string.IsNullOrEmpty(aliasName)) return null;

			var engine = dbInstance.DbEngine;

            switch (engine) {
				case DbEngine.MsSql: return null;
				case DbEngine.SqlLite: {
					var dbPath = Fennetor.IO.Path.Combine(Fennetor.IO.Configuration.CaseDataRootDir, instanceToAttach.FileName);
					// The path is the instance's FileName under the case data root directory.
					// Single quotes in the path and alias are doubled so both stay inside their
					// SQL string literals.
					return string.Format("ATTACH DATABASE '{0}' AS '{1}'", dbPath.Replace("'", "''"), aliasName.Replace("'", "''"));
				}
				default: return null;
			}
		}
		public string FormatDetachQuery(string aliasName)
		{
			// Only null is rejected here; an empty alias still produces a DETACH statement.
			if (aliasName == null) return null;

			var engine = dbInstance.DbEngine;

			switch (engine) {
				case DbEngine.MsSql: return null;
				case DbEngine.SqlLite: {					
					return string.Format("DETACH DATABASE '{0}'", aliasName.Replace("'", "''"));
				}
				default: return null;
			}
		}

		public DbCommand FormatInsertCommand<T>(IDbTransaction transaction, T item) where T : IDataModelView
		{
			var tableName          = item.TableName;
			var columnListSegments = string.Join(", ", item.Fields.ToArray());
			// Placeholders follow the same order as the column list; e.g. fields Name, Size give
			// '@Name, @Size'. The first item gets no leading comma because the accumulator is
			// still empty.
			var paramListSegments  = item.Fields.Aggregate(string.Empty, (acc, v) => acc + (String.IsNullOrEmpty(acc) ? "" : ", ") + String.Format("@{0}", v));
			
			// Id is always inserted first from @Id, a placeholder that the loop below does not add
			// to the command's parameters.
			var insertCmd = String.Format("INSERT INTO {0} (Id, {1}) VALUES (@Id, {2})", tableName, columnListSegments, paramListSegments);

			DbCommand command = null;

			var engine            = dbInstance.DbEngine;
			
			switch (engine) {
				case DbEngine.MsSql: {
					// The command runs on the instance's write connection inside the given
					// transaction. The transaction must be of the engine's own type, or the cast
					// throws.
					command = new SqlCommand(insertCmd, (SqlConnection)dbInstance.WriteConnection, (SqlTransaction)transaction);
				} break;
				case DbEngine.SqlLite: {
					command = new SQLiteCommand(insertCmd, (SQLiteConnection)dbInstance.WriteConnection, (SQLiteTransaction)transaction);
				} break;
				default: return null;
			}

			// Each parameter gets only a name; no value is set here.
			foreach (var field in item.Fields) {
				var paramEntry = command.CreateParameter();
				paramEntry.ParameterName = String.Format("@{0}", field);
				command.Parameters.Add(paramEntry);
			}

			return command;
		}
		private static void PatchQueryForMetadataFilter(ref string selectQueryPart, ref string    sliceCriteria)
		{
			// A plain substring match: any filter text mentioning metaProps, even inside a
			// literal, triggers the patch.
			if (!sliceCriteria.Contains(MetaPropsAliasName))
				return;

			var metaProps = new[]
			                {
				                "PictureId",
				                "PropertyId",
				                "DoubleValue",
				                "IntValue",
				                "StringValue",
				                "DateTimeValue",
				                "BooleanValue",
				                "LongValue",
			                };
			// Both ref arguments change. The MetaPropertyValue columns are appended as a subquery
			// aliased metaProps, and the filter is ANDed with metaProps.PictureId = Id to tie
			// subquery rows to the outer row.
			selectQueryPart +=
				string.Format(", ( SELECT {0} FROM MetaPropertyValue) as {1}",
				              string.Join(", ", metaProps),
				              MetaPropsAliasName);
			sliceCriteria = SqlExpression.And(sliceCriteria, string.Format("{0}.PictureId = Id", MetaPropsAliasName));
		}

		public DbCommand FormatCountQuery(string tableName, SliceCriterion sliceCriteria)
		{
			// A null criterion yields null. An empty WhereExpr counts the whole table.
			if (sliceCriteria == null) return null;

			var strCmd = String.Format("SELECT COUNT(*) FROM {0}", tableName);

			var whereExpr = sliceCriteria.WhereExpr;
			if (!string.IsNullOrEmpty(whereExpr))
				strCmd += string.Format(" WHERE {0}", whereExpr);

			DbCommand command = null;

			var engine = dbInstance.DbEngine;

			switch(engine){
				case DbEngine.MsSql: 
					// The command is created without a connection, so one has to be attached
					// before it can execute.
					command = new SqlCommand(strCmd);
					break;
				case DbEngine.SqlLite: 
					command = new SQLiteCommand(strCmd);
					break;
				default: return null;
			}

			// The criterion's own parameter objects are added to this command, supplying values
			// for the placeholders in WhereExpr.
			command.Parameters.AddRange(sliceCriteria.Parameters.ToArray());
			return command;
		}

		/// <summary>
		/// A text-only variant. Optional join text follows the table name, and a metaProps filter
		/// extends the FROM part before the WHERE clause is appended.
		/// </summary>
		public static string FormatCountQuery(string join, string tableName, string    sliceCriteria)
		{
			var tableNameWithJoin = tableName;
			if (!string.IsNullOrEmpty(join))
				tableNameWithJoin += " " + join;

			var strCmd = String.Format("SELECT COUNT(*) FROM {0}", tableNameWithJoin);

			if (!string.IsNullOrEmpty(sliceCriteria)) {
				PatchQueryForMetadataFilter(ref strCmd, ref sliceCriteria);
				strCmd += String.Format(" WHERE {0}", sliceCriteria);
			}

			return strCmd;
		}

		/// <summary>
		/// Wraps any select in a derived table so it can be filtered or counted as a whole.
		/// </summary>
		public static string        FormatSelectAllQuery(string selectSource) { return String.Format("SELECT * FROM ({0})", selectSource); }

		public string FormatSelectQuery(string      tableName,int fromIndex, Order orderBy, int rowsOnPage, string     sliceCriteria, IList<string> fieldsToSelect,
		                                       Group groupBy = null)
		{
			// A single ordering is wrapped in an array. Null passes on as null, which the full
			// overload turns into Id ASC.
			return FormatSelectQuery(tableName, null, fromIndex, orderBy == null ? null : new[] { orderBy }, rowsOnPage, sliceCriteria, fieldsToSelect, groupBy);
		}

		public string FormatSelectQuery(string      tableName, string sliceCriteria, IList<string> fieldsToSelect)
		{
			// rowsOnPage -1 means no row limit, and fromIndex 0 means no offset.
			return FormatSelectQuery(tableName, null, 0, null, -1, sliceCriteria, fieldsToSelect );
		}

		public string FormatSelectQuery(string      tableName,int fromIndex, Order orderBy, int rowsOnPage,                                         IList<string> fieldsToSelect,
		                                       Group groupBy = null)
		{
			return FormatSelectQuery(tableName, null, fromIndex, orderBy == null ? null : new[] { orderBy }, rowsOnPage, null, fieldsToSelect, groupBy);
		}

		public string FormatSelectQuery(string      tableName, string     join,int fromIndex, IList<Order> orderBy, int rowsOnPage, string     sliceCriteria, IList<string> fieldsToSelect,
		                                       Group groupBy = null)
		{
			// A blank table name yields an empty string rather than SQL.
			if (String.IsNullOrWhiteSpace(tableName)) return string.Empty;

			// Without orderings the sort falls back to Id ASC, so every query built here carries
			// an ORDER BY, which SQL Server's ROW_NUMBER paging needs.
			var orderByExpr = " ORDER BY " + (orderBy == null || !orderBy.Any() ? "Id ASC" : string.Join<Order>(", ", orderBy));
			var groupByExpr = groupBy == null ? string.Empty : " GROUP BY  " + string.Join(",", groupBy.Columns);

			var tableNameWithJoin = tableName;
			if (!string.IsNullOrEmpty(join))
				tableNameWithJoin += " " + join;

			// A page size of zero is raised to one. Negative values mean no limit.
			if (rowsOnPage == 0)
				rowsOnPage = 1;

			// A null field list selects every column with *.
			var fields = fieldsToSelect != null ? string.Join(", ", fieldsToSelect.ToArray()) : "*";
			var engine = dbInstance.DbEngine;

			if (engine == DbEngine.SqlLite) {
				var strCmd = string.Format("SELECT {0} FROM {1}", fields, tableNameWithJoin);
				if (!string.IsNullOrEmpty(sliceCriteria))
				{
					PatchQueryForMetadataFilter(ref strCmd, ref sliceCriteria);
					strCmd += " WHERE " + sliceCriteria;
				}
				strCmd += groupByExpr;
				strCmd += orderByExpr;
				// SQLite needs a LIMIT before OFFSET, so an unlimited page with an offset uses
				// LIMIT -1. E.g. rowsOnPage -1 and fromIndex 20 give LIMIT -1 OFFSET 20, and
				// rowsOnPage 10 gives LIMIT 10 OFFSET 20.
				if (rowsOnPage > 0) strCmd += " LIMIT " + rowsOnPage;
				else if (fromIndex > 0) strCmd += " LIMIT -1";
				if (fromIndex > 0) strCmd += " OFFSET " + fromIndex;
				return strCmd;
			}
			if (engine == DbEngine.MsSql) {
				// With an offset, the outer select reads from a derived table, so each field is
				// cut to the text from its last space on. This keeps only the alias; e.g.
				// 'COUNT(x) AS total' becomes ' total'. A field with no space stays as it is.
				var columns = fromIndex == 0 || fieldsToSelect == null ? fields : string.Join(", ", fieldsToSelect.Select(@field =>
				                                                                                 {
					                                                                                 var i = @field.LastIndexOf(' ');
					                                                                                 if (i != -1)
						                                                                                 return @field.Substring(i);
																													return @field;
				                                                                                 }).ToArray());

				// On SQL Server the metaProps subquery is appended to the FROM part, so both the
				// inner query and the unpaged outer query include it.
				if (!string.IsNullOrEmpty(sliceCriteria))
					PatchQueryForMetadataFilter(ref tableNameWithJoin, ref sliceCriteria);

				// Rows are numbered with ROW_NUMBER over the same ORDER BY, but only when an
				// offset is needed.
				var internalSelectCmd = "SELECT " + fields
				                        + (fromIndex > 0 ? ", ROW_NUMBER() OVER(" + orderByExpr + ") as __sort_row" : string.Empty)
				                        + " FROM " + tableNameWithJoin;
				if (!string.IsNullOrEmpty(sliceCriteria))
					internalSelectCmd += " WHERE " + sliceCriteria;
				internalSelectCmd += groupByExpr;

				var cmdBuilder = "SELECT ";
				if (rowsOnPage > 0) cmdBuilder += " TOP " + rowsOnPage;
				cmdBuilder += " " + columns + " FROM ";

				if (fromIndex > 0) {
					var rowName = "__query.__sort_row";
					// Rows numbered above fromIndex are kept and TOP trims them to a page; e.g.
					// fromIndex 20 and rowsOnPage 10 return rows 21 to 30 in __sort_row order.
					cmdBuilder += "( " + internalSelectCmd + " ) as __query WHERE " + rowName + " > " + fromIndex
					              + " ORDER BY " + rowName;
				}
				else {
					// Without an offset the query reads the table directly, applying TOP, WHERE,
					// GROUP BY and ORDER BY in one statement.
					cmdBuilder += tableNameWithJoin;
					if (!string.IsNullOrEmpty(sliceCriteria))
						cmdBuilder += " WHERE " + sliceCriteria;
					cmdBuilder += groupByExpr;
					cmdBuilder += orderByExpr;
				}

				return cmdBuilder;
			}

			return string.Empty;
		}


		public string FormatUnionAllQuery(IEnumerable<string> queries)
		{
			if (queries == null) return string.Empty;
			var normalizedCols = queries.ToList();
			var totalCount = normalizedCols.Count;

			if (totalCount == 0) return string.Empty;
			// A single query is returned unchanged. More are folded left to right into one chain;
			// e.g. A, B, C give A UNION ALL B UNION ALL C.
			if (totalCount == 1) return normalizedCols[0];

			var resultQuery = normalizedCols[0];

			for (var i = 1; i < totalCount; i++) {
				var rightQuery = normalizedCols[i];
				resultQuery    = FormatUnionAllQuery(resultQuery, rightQuery);
			}

			return resultQuery;
		}

		public string FormatUnionAllQuery(string leftQuery, string rightQuery)
		{
			// If either side is empty the result is empty, so in the fold above one empty query
			// makes every later step, and the final result, empty too.
			if(string.IsNullOrEmpty(leftQuery) || string.IsNullOrEmpty(rightQuery))
				return string.Empty;

			var engine = dbInstance.DbEngine;

			switch (engine) {
				case DbEngine.MsSql:
				case DbEngine.SqlLite: {
					return string.Format("{0} UNION ALL {1}", leftQuery, rightQuery);
				}
				default: return string.Empty;
			}
		}

		public DbCommand FormatUpdateQuery<T>(T item, IEnumerable<string> fields) where T : IDataModelView
		{
			// The item's Id is written straight into the WHERE text. Each field becomes 'field =
			// @field'; e.g. Name, Size give SET Name = @Name, Size = @Size.
			var updateCmd = string.Format("UPDATE {0} SET {1} WHERE Id = {2}"
				, item.TableName, string.Join(", ", fields.Select(field => String.Format("{0} = @{0}", field)))
				, item.Id);

			DbCommand command = null;

			var engine = dbInstance.DbEngine;

			switch (engine) {
				case DbEngine.MsSql: {
					// Unlike the insert command, no transaction is attached; the command runs on
					// the write connection alone.
					command = new SqlCommand(updateCmd, (SqlConnection)dbInstance.WriteConnection);
				} break;
				case DbEngine.SqlLite: {
					command = new SQLiteCommand(updateCmd, (SQLiteConnection)dbInstance.WriteConnection);
				} break;
				default: return null;
			}

			// fields is enumerated twice, once for the SET text and once here, so both walks must
			// yield the same names in the same order.
			foreach (var field in fields) {
				var paramEntry = command.CreateParameter();
				paramEntry.ParameterName = String.Format("@{0}", field);
				command.Parameters.Add(paramEntry);
			}

			return command;
		}
	}
}
