/*
 * Extends the model helper so that view types implementing IDataModelViewMultiple, whose rows live
 * in tables of several databases, can be paged, counted and looked up as one result set. For such
 * a type each query is built as a UNION ALL of one SELECT per underlying table, with column names,
 * filters and sort columns mapped from general view names to each table's concrete names. Tables
 * in databases other than the helper's own are reached through attached aliases, so every query
 * runs inside ExecuteAsAttached, which attaches those databases, executes and then detaches them.
 * Types that do not implement the interface fall through to the base helper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Db.Expr;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base.Db {

	public class CommonModelHelperInstance : ModelHelperInstance {
		private readonly CommonDatabaseInstance dbInstance;

		public CommonModelHelperInstance(CommonDatabaseInstance instance, ITaskLogger logger) : base(instance, logger) {
			this.dbInstance = instance;
		}

		/// <summary>
		/// The structured criteria are used twice: patched per table inside the union, and as SQL
		/// over general names in the outer query that pages the union.
		/// </summary>
		public override IEnumerable<T> GetNextItems<T>(int fromIndex, Order orderBy, int rowsOnPage,
			SqlExpr sliceCriteria, object additionalArg, Group groupBy = null) {
			if(!(new T() is IDataModelViewMultiple))
				return base.GetNextItems<T>(fromIndex, orderBy, rowsOnPage, sliceCriteria, additionalArg, groupBy);

			String criteria = dbInstance.SqlExpressionEx.ToSql(sliceCriteria);
			var instance = new T() as IDataModelViewMultiple;

			// Each inner SELECT gets the caller's order and a limit of fromIndex + rowsOnPage, so
			// it returns enough rows for the outer query to cut the requested page from the merged
			// set.
			var selectQuery = GetSelectUnionAllQuery(instance, null, sliceCriteria, orderBy==null ? null : new [] {orderBy},
				fromIndex, rowsOnPage);

			var query = databaseInstance.SqlQueryFormater
				.FormatSelectQuery(selectQuery, fromIndex, orderBy, rowsOnPage, criteria,
					instance.FieldNamesToLoad, groupBy);
			return GetNextItems<T>(instance, query, additionalArg);

		}

		public override IEnumerable<T> GetNextItems<T>(int fromIndex, Order orderBy, int rowsOnPage,
			String sliceCriteria, object additionalArg, Group groupBy = null) {
			if(!(new T() is IDataModelViewMultiple))
				return base.GetNextItems<T>(fromIndex, orderBy, rowsOnPage, sliceCriteria, additionalArg, groupBy);
			var singleInstance = new T() as IDataModelViewMultiple;

			// A string criterion cannot be patched per table, so the union is built unfiltered and
			// unordered and the criterion, order and paging apply only in the outer query.
			var selectQuery = GetSelectUnionAllQuery(singleInstance, null, null, null, 0, -1);

			var query = databaseInstance.SqlQueryFormater.FormatSelectQuery(selectQuery, fromIndex, orderBy, rowsOnPage,
				sliceCriteria, singleInstance.FieldNamesToLoad, groupBy);
			return GetNextItems<T>(singleInstance, query, additionalArg);
		}

		/// <summary>
		/// The join is passed both into each inner SELECT and to the outer query, while the order
		/// is mapped per table.
		/// </summary>
		public override IEnumerable<T> GetNextItems<T>(string join, int fromIndex, IList<Order> orderBy, int rowsOnPage,
			String sliceCriteria, object additionalArg) {
			if(!(new T() is IDataModelViewMultiple))
				return base.GetNextItems<T>(join, fromIndex, orderBy, rowsOnPage, sliceCriteria, additionalArg);
			var singleInstance = new T() as IDataModelViewMultiple;

			var selectQuery = GetSelectUnionAllQuery(singleInstance, join, null, orderBy, 0, -1);

			var query = databaseInstance.SqlQueryFormater.FormatSelectQuery(selectQuery, join, fromIndex, orderBy,
				rowsOnPage,
				sliceCriteria, singleInstance.FieldNamesToLoad);
			return GetNextItems<T>(singleInstance, query, additionalArg);
		}



		/// <summary>
		/// Shared by the overloads: reads the composed query and builds items while the foreign
		/// databases are attached.
		/// </summary>
		private IEnumerable<T> GetNextItems<T>(IDataModelViewMultiple instance, String selectQuery ,object additionalArg)
			where T : IDbReaderConstructable<T>, IDataModelView, new() {
			Func<IEnumerable<T>> toSelect = () => {
				DbDataReader reader = databaseInstance.ExecuteSQLReader(selectQuery);
				return CreateDataItems<T>(reader, additionalArg);
			};

			return ExecuteAsAttached(toSelect, instance);
		}

		/// <summary>
		/// Counts over the union filtered both per table and in the outer count query.
		/// </summary>
		public override int CountItems<T>(SqlExpr sliceCriteria) {
			var singleInstance = new T() as IDataModelViewMultiple;
			if(singleInstance != null) {
				string criteria = dbInstance.SqlExpressionEx.ToSql(sliceCriteria);
				var unionAllQuery = GetSelectUnionAllQuery(singleInstance, null, sliceCriteria, null, 0, -1);
				var countQuery = SqlQueryFormater.FormatCountQuery(null, unionAllQuery, criteria);

				Func<int> queryToExec =
					() => SqlValueConverter.GetIntValue(databaseInstance.ExecuteSQLScalar(countQuery));
				return ExecuteAsAttached(queryToExec, singleInstance);
			}
			return base.CountItems<T>(sliceCriteria);
		}

		/// <summary>
		/// The join goes only into the outer count query, not into the union's inner SELECTs.
		/// </summary>
		public override int CountItems<T>(string join, string sliceCriteria) {
			var singleInstance = new T() as IDataModelViewMultiple;
			if(singleInstance != null) {
				var unionAllQuery = GetSelectUnionAllQuery(singleInstance, null, null, null, 0, -1);

				var countQuery = SqlQueryFormater.FormatCountQuery(join, unionAllQuery, sliceCriteria);
				Func<int> queryToExec =
					() => SqlValueConverter.GetIntValue(databaseInstance.ExecuteSQLScalar(countQuery));
				return ExecuteAsAttached(queryToExec, singleInstance);
			}
			return base.CountItems<T>(join, sliceCriteria);
		}

		public override T FindOne<T>(int id, int tableTypeId) {
			var singleInstance = new T();
			if(singleInstance is IDataModelViewMultiple) {
				return FindOne<T>(
					SqlExpression.And(
						singleInstance.SliceCriterion.Replace("@Id", id.ToString(CultureInfo.InvariantCulture)),
						SqlExpression.Eq("tableTypeId", tableTypeId)));
			}
			return default(T);
		}

		public override T FindOne<T>(string sliceCriterion, object additionalArg = null) {
			var singleInstance = new T();
			var dataModelInstance = singleInstance as IDataModelViewMultiple;
			if(dataModelInstance != null) {
				var unionAllQuery = GetSelectUnionAllQuery(dataModelInstance, null, null, null, 0, -1);
				var selectQuery = databaseInstance.SqlQueryFormater.FormatSelectQuery(unionAllQuery, 0, null, 0,
					sliceCriterion,
					singleInstance.FieldNamesToLoad);
				Func<T> queryToExecute = () => {
					DbDataReader reader = databaseInstance.ExecuteSQLReader(selectQuery);
					return CreateDataItems<T>(reader, additionalArg).FirstOrDefault();
				};
				return ExecuteAsAttached(queryToExecute, dataModelInstance);
			}
			return base.FindOne<T>(sliceCriterion, additionalArg);
		}

		public override int CountItems<T>() {
			var singleInstance = new T() as IDataModelViewMultiple;
			if(singleInstance != null) {
				var unionAllQuery = GetSelectUnionAllQuery(singleInstance, null, null, null, 0, -1);
				var countQuery = CountItemsSql(null, unionAllQuery);
				Func<int> queryToExec =
					() => SqlValueConverter.GetIntValue(databaseInstance.ExecuteSQLScalar(countQuery));
				return ExecuteAsAttached(queryToExec, singleInstance);
			}
			return base.CountItems<T>();
		}

		/// <summary>
		/// Each alias attached for the call is detached once afterwards, matching the reference
		/// counts in CommonDatabaseInstance.
		/// </summary>
		private T ExecuteAsAttached<T>(Func<T> toExecute, IDataModelViewMultiple dataModel) {


			var attachedDBs = AttachDatabasesByInstance(dataModel);

			var result = toExecute();

			attachedDBs.ForEach(attachedDb => {
									dbInstance.DetachDatabase(attachedDb);
								});
			return result;
		}

		/// <summary>
		/// Counts rows that sort before the given value: with ascending order, values 3, 5 and 8
		/// and propertyValue 8, the Lt criterion counts 2. The field is resolved against the first
		/// underlying table and defaults to "Id".
		/// </summary>
		public override int CountItemsBefore<T>(SqlExpr sliceCriteria, object propertyValue, string property, IKeyAbstraction keyAbstraction, bool isAscending, string filterCriteria) {
			var instance = new T();
			if(!(instance is IDataModelViewMultiple))
				return base.CountItemsBefore<T>(sliceCriteria, propertyValue, property, keyAbstraction, isAscending, filterCriteria);
			var selectQuery = GetSelectUnionAllQuery(instance as IDataModelViewMultiple, null, sliceCriteria, null, 0, -1);
			var model = (instance as IDataModelViewMultiple).DataModelInstances.First();

			string fieldToGet = property ?? "Id";
			var concreteField = (instance as IDataModelViewMultiple).GetConcreteField(fieldToGet, model.TableName);
			String critera = isAscending
				? SqlExpression.Lt(concreteField, propertyValue)
				: SqlExpression.Gt(concreteField, propertyValue);
			var countQuery = SqlQueryFormater.FormatCountQuery(null, selectQuery, SqlExpression.And(critera, filterCriteria));
			Func<int> queryToExecute =
				() => SqlValueConverter.GetIntValue(databaseInstance.ExecuteSQLScalar(countQuery));
			return ExecuteAsAttached(queryToExecute, instance as IDataModelViewMultiple);
		}

		/// <summary>
		/// Returns one alias per underlying model whose database differs from this helper's; the
		/// same alias can appear twice, and each entry is balanced by one detach.
		/// </summary>
		private List<string> AttachDatabasesByInstance(IDataModelViewMultiple instance) {
			List<InstanceDataModel> connectedInstances = instance.DataModelInstances.ToList();
			var alreadyAttached = new List<string>();
			foreach(InstanceDataModel dataModelInstance in connectedInstances) {
				if(dataModelInstance.Instance.Equals(databaseInstance))
					continue;
				SqliteDatabaseInstance instanceToAttach = dataModelInstance.Instance;
				var aliasName = SqlQueryFormater.GetAttachedDbName(instanceToAttach);
				dbInstance.AttachDatabase(instanceToAttach, aliasName);
				alreadyAttached.Add(aliasName);
			}
			return alreadyAttached;
		}

		private string GetSelectUnionAllQuery(IDataModelViewMultiple instance, string join = null,
			SqlExpr sliceCriteria = null, IList<Order> order = null, int fromIndex = 0, int rowsOnPage = -1) {
			List<InstanceDataModel> connectedInstances = instance.DataModelInstances.ToList();
			var unitedQuerys = new List<string>();
			DbEngine engine = databaseInstance.DbEngine;

			foreach(InstanceDataModel instanceField in connectedInstances) {
				string prefix;
				// Only for the SQLite engine are foreign tables addressed through the
				// attached-database name; otherwise the plain table name is used.
				if(!instanceField.Instance.Equals(databaseInstance) && engine == DbEngine.SqlLite)
					prefix =
					SqlQueryFormater.GetAttachedTableName(SqlQueryFormater.GetAttachedDbName(instanceField.Instance), instanceField.TableName);
				else
					prefix = instanceField.TableName;

				SqlExpr sliceCriteriaByInstance = null;
				// The criteria are cloned before patching so that renaming general column names to
				// this table's fields does not alter the caller's expression or the next table's
				// copy.
				if(sliceCriteria != null) {
					sliceCriteriaByInstance = sliceCriteria.Clone();
					foreach(var field in instanceField.Fields) {
						if(!string.IsNullOrEmpty(field)) {
							var oldSqlName = instance.GetGeneralField(field, instanceField.TableName);
							sliceCriteriaByInstance.PatchSqlColumnName(oldSqlName, field);
						}
					}
				}

				List<Order> orderByInstance = null;
				if(order!=null) {
					orderByInstance = new List<Order>();
					// Each order column is mapped to this table's concrete field; the Guid.Empty
					// id marks the new Order as built here.
					foreach(Order ord in order) {
						var concreteField = instance.GetConcreteField(ord.Column, instanceField.TableName);
						orderByInstance.Add(new Order(Guid.Empty, concreteField, ord.IsAscending));
					}
				}

				// Each SELECT combines the table's own slice criteria with the patched caller
				// criteria, and the selected columns are mapped from the view's field names for
				// this table.
				var selectQuery = databaseInstance.SqlQueryFormater.FormatSelectQuery(prefix, join, 0, orderByInstance,
					rowsOnPage + fromIndex, databaseInstance.SqlExpression.And(instanceField.SliceCriteria,
						databaseInstance.SqlExpressionEx.ToSql(sliceCriteriaByInstance)),
					instance.FieldNamesToLoad.Select(field => instance.GetSelectField(field, instanceField.TableName))
						.ToList());
				unitedQuerys.Add(SqlQueryFormater.FormatSelectAllQuery(selectQuery));
			}
			var unionAllQuery = databaseInstance.SqlQueryFormater.FormatUnionAllQuery(unitedQuerys);
			// The union is wrapped in parentheses so the formatter can use it as a subquery
			// source.
			return string.Format("({0})", unionAllQuery);
		}
	}

}
