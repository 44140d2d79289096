namespace EvidenceCenter.Base.Db
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using EvidenceCenter.Base;
    using EvidenceCenter.Base.Db.Expr;
    using EvidenceCenter.Base.Helpers;
    using System.Data.SQLite;

    public class ModelHelperInstance
    {
        protected DatabaseInstance databaseInstance;

        protected ITaskLogger logger;

        public ModelHelperInstance(DatabaseInstance databaseInstance, ITaskLogger logger)
        {
            this.databaseInstance = databaseInstance;
            this.logger = logger;
            // With no logger given, the application's global log is used, so logger is never null
            // after construction.
            if (logger == null)
            {
                this.logger = ApplicationEnvironment.GlobalLog;
            }
        }

        private string FormatDeleteRelatedWhereCond<T>(string tableName, string column, IList<T> parentInstance) where T : IKeyAbstraction
        {
            // A null or empty parent list yields no condition. An "in ()" clause with no values is
            // never generated, and callers skip the delete instead.
            if (parentInstance == null || parentInstance.Count == 0)
            {
                return null;
            }

            // This builds a condition such as "ParentId in (1, 2, 3)" from the parents' Id values.
            // tableName does not take part in the condition.
            string whereCond = string.Format("{0} in ({1})", column, string.Join(", ", parentInstance.Select(i => i.Id.ToString()).ToArray()));
            return whereCond;
        }

        /// <summary>
        /// Deletes records, which related to specific parent records.
        /// </summary>
        /// <param name="tableName">TableName for delete.</param>
        /// <param name="column">ParentId column name.</param>
        /// <param name="parentInstance">Parent instances, related records to witch shoup be selected for delete.</param>
        public void DeleteRelatedContent<T>(string tableName, string column, IList<T> parentInstance) where T : IKeyAbstraction
        {
            string whereCond = this.FormatDeleteRelatedWhereCond(tableName, column, parentInstance);

            // With no parents nothing is deleted, and no transaction or command is started.
            if (string.IsNullOrEmpty(whereCond))
            {
                return;
            }
            
            this.DeleteContentByCondition(tableName, whereCond);
        }

        /// <summary>
        /// Deletes records, which related to specific parent records. During transaction procceding.
        /// </summary>
        /// <param name="transaction">Current transaction to continue.</param>
        /// <param name="tableName">TableName for delete.</param>
        /// <param name="column">ParentId column name.</param>
        /// <param name="parentInstance">Parent instances, related records to witch shoup be selected for delete.</param>
        public void DeleteRelatedContent<T>(IDbTransaction transaction, string tableName, string column, IList<T> parentInstance)
            where T : IKeyAbstraction
        {
            string whereCond = this.FormatDeleteRelatedWhereCond(tableName, column, parentInstance);

            // Same early exit as the overload without a transaction, so the caller's transaction
            // is left untouched.
            if (string.IsNullOrEmpty(whereCond))
            {
                return;
            }

            this.DeleteContentByCondition(transaction, tableName, whereCond);
        }

        public void DeleteContentByCondition(string tableName, string where)
        {
            // Each call runs the delete inside its own database change operation. Exceptions from
            // the delete are passed to the logger's handler.
            this.databaseInstance.DoDatabaseChangeOperation(
                                                            delegate(IDbTransaction dbTransaction)
                                                                {
                                                                    logger.SafeLoggedHandler(delegate
                                                                    {
                                                                        this.DeleteContentByCondition(
                                                                            dbTransaction, tableName, where);
                                                                    });
                                                                });
        }

        public int DeleteContentByCondition(IDbTransaction dbTransaction, string tableName, string where)
        {
            // The table name and condition are pasted into the SQL text unchanged, so the
            // condition must already be valid SQL for the current engine.
            var sql = string.Format("delete from {0} where {1}", tableName, @where);
            DbCommand deleteCommand = null;
            switch (this.databaseInstance.DbEngine)
            {
                case DbEngine.OleDb:
                    deleteCommand = new SqlCommand(sql, (SqlConnection)this.databaseInstance.WriteConnection);
                    // For OleDb the command is built as a SqlCommand on the write connection cast
                    // to SqlConnection, so that connection must be a SQL Server one.
                    break;
                case DbEngine.SqlLite:
                    deleteCommand = new SQLiteCommand(sql, (SQLiteConnection)this.databaseInstance.WriteConnection);
                    break;
                // Any other engine returns 0 without building or running a command, and callers
                // get the same result as a delete that matched no rows.
                default:
                    return 0;
            }

            // Attaching the caller's transaction makes the delete commit or roll back together
            // with the rest of that transaction's work.
            deleteCommand.Transaction = (DbTransaction)dbTransaction;
            return deleteCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Создает последовательность из "T" элементов (T можно построить способом, предусмотренным в IDbReaderConstructable)
        /// </summary>
        /// <param name="reader">DbReader, из элементов которого построить последовательность "T"</param>
        /// <param name="additionArg">Дополнительные аргументы, передаваемые в конструктор, если требуется</param>
        /// <returns>Последовательность из "T" элементов.</returns>
        public IEnumerable<T> CreateDataItems<T>(DbDataReader reader, object additionArg)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            using (new TimeBench("CreateDataItems"))
            {
                // The reader is disposed when this method finishes, so the caller must not use it
                // afterwards.
                using (reader)
                {
                    // Items are collected into a list before returning. The result stays usable
                    // after the reader is closed, and the whole result set is held in memory.
                    IList<T> items = new List<T>();
                    // A null reader is logged and gives an empty sequence, so callers cannot tell
                    // it apart from a query with no rows.
                    if (reader == null)
                    {
                        this.logger.LogError("Database reader is null during quering {0} type", typeof(T));
                        return items;
                    }

                    while (reader.Read())
                    {
                        T item = new T();
                        // The object returned by InitializeByReader is what gets stored, so it may
                        // replace the freshly constructed instance.
                        item = item.InitializeByReader(reader, additionArg);
                        items.Add(item);
                    }

                    reader.Close();
                    return items;
                }
            }
        }

        private static object CorrectDbValue(object value)
        {
            // Null becomes DBNull.Value because ADO.NET parameters send SQL NULL only for DBNull.
            if (value == null)
            {
                return DBNull.Value;
            }

            if (value is DateTime)
            {
                // Model times are converted to the database time form. A conversion with no result
                // is stored as NULL.
                var dt = SqlExpression.ModelTimeToSqlTime((DateTime)value);
                if (dt == null)
                {
                    return DBNull.Value;
                }

                return dt.Value;
            }

            return value;
        }

        public int InsertItems<T>(IEnumerable<T> items) where T : class, IDataModelView
        {
            // An empty collection returns before a database change operation is started.
            if (!items.Any())
            {
                return 0;
            }
            return
                this.databaseInstance.DoDatabaseChangeOperation(
                    delegate(IDbTransaction dbTransaction)
                        {
                            return logger.SafeLoggedHandler(
                                () => this.InsertItems(dbTransaction, items),
                                -1,
                                () =>
                                    {
                                    },
                                e =>
                                string.Format(
                                    "InsertItem: Transaction cannot be started. Elements of type {0} can not be inserted into table {1}. Reason: {2}",
                                    items.First().GetType().Name,
                                    items.First().TableName,
                                    e.Message));
                        });
        }

        /// <summary>
        /// Подставляет присваивает идентификаторы уникальные значения, вставляет коллекцию элементов в таблицу.
        /// </summary>
        /// <typeparam name="T">Тип, реализующий интерфейс <see cref="IDataModelView"/>.</typeparam>
        /// <param name="transaction">The Transaction.</param>
        /// <param name="items">Коллекций элементов для вставки.</param>
        /// <returns>Количество успешно вставленных элементов.</returns>
        public int InsertItems<T>(IDbTransaction transaction, IEnumerable<T> items) where T : class, IDataModelView
        {
            // Returning 0 for an empty sequence avoids querying the maximum Id and building a
            // command when nothing is inserted.
            T firstItem = items.FirstOrDefault();
            if (firstItem == null)
            {
                return 0;
            }

            return
                this.logger.SafeLoggedHandler(
                    () =>
                        {
                            int storedItemsCount = 0;
                            string selectQuery = string.Empty;
                            // New identifiers continue from the current maximum Id in the table
                            // and are read inside the same transaction. For example, if MAX(Id) is
                            // 41, three items receive 42, 43 and 44.
                            selectQuery = string.Format("SELECT MAX(Id) FROM {0}", firstItem.TableName);
                            int newId =
                                SqlValueConverter.GetIntValue(
                                    this.databaseInstance.ExecuteSQLScalar(selectQuery, transaction));
                            // One insert command is built from the first item and reused for every
                            // item, so every item must have the same table and the same insert
                            // column layout.
                            using (DbCommand cmd = this.databaseInstance.SqlQueryFormater.FormatInsertCommand(transaction, firstItem))
                            {
                                // The @Id parameter is added after the formatter's parameters, so
                                // the value loop below skips it and it is set separately for each
                                // row.
                                DbParameter idParameter = cmd.CreateParameter();
                                idParameter.ParameterName = "@Id";
                                cmd.Parameters.Add(idParameter);
                                int nextId = newId + 1;
                                foreach (T item in items)
                                {
                                    IList<object> values = item.ValuesToStoreOnInsert;
                                    int currentValueId = 0;

                                    // Values are matched to parameters by position and @Id is
                                    // skipped. For parameters @Name, @Id, @Size and values [a, b],
                                    // @Name gets a and @Size gets b. ValuesToStoreOnInsert must
                                    // therefore follow the formatter's parameter order and hold
                                    // one value for each non-Id parameter.
                                    foreach (DbParameter parameter in cmd.Parameters)
                                    {
                                        if (!parameter.ParameterName.Equals("@Id", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            parameter.Value = CorrectDbValue(values[currentValueId]);
                                            currentValueId++;
                                        }
                                    }

                                    idParameter.Value = nextId;
                                    // The chosen identifier is written back to the model before
                                    // the execute, so callers can read the new Id from the items
                                    // they passed in.
                                    item.Id = nextId;
                                    
                                    if (logger.SafeLoggedHandler(
                                        delegate
                                        {
                                            cmd.ExecuteNonQuery();
                                            storedItemsCount++;
                                            // The counter and nextId advance only after
                                            // ExecuteNonQuery returns, so a row that fails does
                                            // not use up an identifier.
                                            nextId++;
                                            // False means the row was stored. A true result from
                                            // the handler stops the whole batch.
                                            return false;
                                        }, true, delegate
                                        {
                                            
                                        }, delegate(Exception e)
                                        {
                                            return
                                                string.Format("InsertItem: Element {0} cannot be inserted into table {1}. Reason: {2}",
                                                              item.GetType().Name, item.TableName, e.Message);
                                        }))
                                    {
                                        // -1 tells the caller the batch stopped part way. Rows
                                        // already executed stay in the caller's transaction, and
                                        // only that transaction decides whether they are kept.
                                        return -1;
                                    }
                                }

                                return storedItemsCount;
                            }
                        },
                    -1,
                    () =>
                        {
                        },
                    e =>
                    string.Format(
                        "InsertItem: Transaction cannot be started. Elements of type {0} can not be inserted into table {1}. Reason: {2}",
                        items.First().GetType().Name,
                        items.First().TableName,
                        e.Message));
        }

        /// <summary>
        /// Updates the specified fields and values into specified model.
        /// </summary>
        /// <typeparam name="T">должен реализовывать интерфейс IDataModelView.</typeparam>
        /// <param name="item">The item.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="values">The values.</param>
        public void Update<T>(T item, IEnumerable<string> fields, IEnumerable<object> values) where T : class, IDataModelView
        {
            this.databaseInstance.DoDatabaseChangeOperation(
                delegate(IDbTransaction dbTransaction)
                    {
                        this.logger.SafeLoggedHandler(delegate
                                                          {
                                                              this.Update(dbTransaction, item, fields, values);
                                                          });
                    });
        }

        /// <summary>
        /// Updates the specified fields and values into specified model.
        /// </summary>
        /// <typeparam name="T">должен реализовывать интерфейс IDataModelView.</typeparam>
        /// <param name="transaction">The transaction.</param>
        /// <param name="item">The item.</param>
        /// <param name="fields">The fields.</param>
        /// <param name="values">The values.</param>
        public void Update<T>(IDbTransaction transaction, T item, IEnumerable<string> fields, IEnumerable<object> values) where T : class, IDataModelView
        {
            // A null item is ignored silently and no command is built.
            if (item == null)
            {
                return;
            }

            using (DbCommand updateCmd = this.databaseInstance.SqlQueryFormater.FormatUpdateQuery(item, fields))
            {
                int parameterCounter = 0;
                // The command is enlisted in the caller's transaction before it runs, so the
                // update commits or rolls back with that transaction.
                updateCmd.Transaction = (DbTransaction)transaction;
                // Zip pairs fields with values and stops at the shorter sequence. Any extra fields
                // or values are ignored.
                foreach (var tuple in fields.Zip(values, (field, value) => new Tuple<string, object>(field, value)))
                {
                    // Parameters are filled by index, so the update command must declare its
                    // parameters in the same order as fields.
                    updateCmd.Parameters[parameterCounter].Value = CorrectDbValue(tuple.Item2);
                    parameterCounter++;
                }

                this.logger.SafeLoggedHandler(delegate{ updateCmd.ExecuteNonQuery(); });
            }
        }

        /// <summary>
        /// Selects the element from database by Id.
        /// Use on your onw risk.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <returns>The instance of type T.</returns>
        public virtual T FindOne<T>(int id, int tableTypeId) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // This overload always throws, so the other FindOne overloads must be used.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Selects one element by slicing criteria.
        /// </summary>
        /// <typeparam name="T">Type of return element. Currently support types implementing IDataModelView interface.</typeparam>
        /// <param name="sliceCriterion">The slice criterion.</param>
        /// <returns>Instance of type T, if criteria found, otherwize default(T) is returned.</returns>
        public virtual T FindOne<T>(string sliceCriterion, object additionalArg = null)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // A throwaway instance supplies the table name and the columns to load.
            var temp = new T();
            // An offset of 0, a page size of 0 and no ordering are passed. The first row the
            // database returns is the result.
            string query = this.databaseInstance.SqlQueryFormater.FormatSelectQuery(
                temp.TableName,
                0,
                null,
                0,
                sliceCriterion,
                temp.FieldNamesToLoad,
                null);

            return
                this.CreateDataItems<T>(this.databaseInstance.ExecuteSQLReader(query), additionArg: additionalArg).
                    FirstOrDefault();
        }

        /// <summary>
        /// Selects the element from database by Id.
        /// </summary>
        /// <typeparam name="T">The type of concrete element.</typeparam>
        /// <param name="Id">The Id.</param>
        /// <returns>Instance of type T, if exists.</returns>
        public T FindOne<T>(int Id, object additionalArg = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // Ids of zero or below give the default value without a query.
            if (Id <= 0)
            {
                return default(T);
            }

            var temp = new T();
            // The type's SliceCriterion text must contain the "@Id" placeholder. The id is
            // substituted as text, not passed as a parameter.
            return this.FindOne<T>(temp.SliceCriterion.Replace("@Id", Id.ToString()), additionalArg);
        }

        /// <summary>
        /// Count all items.
        /// </summary>
        /// <typeparam name="T">The type of models to select.</typeparam>
        /// <returns>The count of item.</returns>
        public virtual int CountItems<T>()
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            return this.CountItems<T>(string.Empty);
        }

        /// <summary>
        /// Selects items from database, and constructs from them instances of type T.
        /// </summary>
        /// <typeparam name="T">The type of returning elements.</typeparam>
        /// <param name="fromIndex">Offset from the beginning of collection.</param>
        /// <param name="orderBy">Row order.</param>
        /// <param name="rowsOnPage">Rows to return.</param>
        /// <param name="sliceCriteria">The slice criteria.</param>
        /// <returns>Enumerable collection of type T elements.</returns>
        public virtual IEnumerable<T> GetNextItems<T>(
            int fromIndex,
            Order orderBy,
            int rowsOnPage,
            SqlExpr sliceCriteria, object additionalArg, Group groupBy = null)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            return
                this.GetNextItems<T>(
                    fromIndex,
                    orderBy,
                    rowsOnPage,
                    this.databaseInstance.SqlExpressionEx.ToSql(sliceCriteria), additionalArg, groupBy);
        }

        public virtual IEnumerable<T> GetNextItems<T>(
            int fromIndex,
            Order orderBy,
            int rowsOnPage,
            string sliceCriteria, object additionalArg, Group groupBy = null)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            var temp = new T();

            string query =
                this.databaseInstance.SqlQueryFormater.FormatSelectQuery(
                    temp.TableName,
                    fromIndex,
                    orderBy,
                    rowsOnPage,
                    sliceCriteria,
                    temp.FieldNamesToLoad, groupBy);

            DbDataReader reader = this.databaseInstance.ExecuteSQLReader(query);
            IEnumerable<T> result = this.CreateDataItems<T>(reader, additionalArg);
            return result;
        }

        public virtual IEnumerable<T> GetNextItems<T>(string join, 
                                                       int fromIndex,
                                                       IList<Order> orderBy,
                                                       int rowsOnPage, string sliceCriteria, object additionalArg) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            var temp = new T();

            string query =
                this.databaseInstance.SqlQueryFormater.FormatSelectQuery(
                    temp.TableName, join,
                    fromIndex,
                    orderBy,
                    rowsOnPage,
                    sliceCriteria,
                    temp.FieldNamesToLoad, null);

            DbDataReader reader = this.databaseInstance.ExecuteSQLReader(query);
            IEnumerable<T> result = this.CreateDataItems<T>(reader, additionalArg);
            return result;
        }

        /// <summary>
        /// Выбирает из базы все элементы в соответствии с условием lequals = rheight.
        /// Не загружает связственные объекты.
        /// </summary>
        /// <typeparam name="T">Тип яэлемента, реализующий интерфейс IDataModelView.</typeparam>
        /// <param name="orderBy">The order by.</param>
        /// <param name="sliceCriteria">The slice criteria.</param>
        /// <param name="groupBy">Группировка.</param>
        /// <returns>Перечисление элементов.</returns>
        public IEnumerable<T> AllItems<T>(Order orderBy, string sliceCriteria, object additionalArg, Group groupBy = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // Rows are read in pages of 500. A page shorter than 500 ends the sequence. For 1200
            // rows the pages are 500, 500 and 200. When the row count is an exact multiple of 500,
            // one extra query returns an empty page.
            for (int i = 0;; i += 500)
            {
                int itemIndex = 0;
                // The method is an iterator, so each page is queried only when enumeration reaches
                // it. Rows added or removed between pages can shift the offsets.
                foreach (var dataModelView in this.GetNextItems<T>(i, orderBy, 500, sliceCriteria, additionalArg, groupBy))
                {
                    itemIndex++;
                    yield return dataModelView;
                }

                if (itemIndex != 500)
                {
                    yield break;
                }
            }
        }

        public IEnumerable<T> AllItems<T>(Order orderBy, SqlExpr sliceCriteria, object additionalArg, Group groupBy = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // Same 500-row paging as the string overload, with the criteria translated to SQL for
            // each page.
            for (int i = 0;; i += 500)
            {
                int itemIndex = 0;
                foreach (var dataModelView in this.GetNextItems<T>(i, orderBy, 500, sliceCriteria, additionalArg, groupBy))
                {
                    itemIndex++;
                    yield return dataModelView;
                }

                if (itemIndex != 500)
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// Counts all items, belonging to particular row by id.
        /// </summary>
        /// <param name="masterEntityName">Name of master entity.</param>
        /// <param name="id">The identifier of <paramref name="masterEntityName"/>.</param>
        /// <typeparam name="T">Type of instances to select.</typeparam>
        /// <returns>The rows count.</returns>
        public int CountItems<T>(string masterEntityName, int id) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            return this.CountItems<T>(masterEntityName, id, string.Empty);
        }

        /// <summary>
        /// Counts all items, belonging to particular row by id.
        /// </summary>
        /// <param name="masterEntityName">Name of master entity.</param>
        /// <param name="id">The identifier of <paramref name="masterEntityName"/>.</param>
        /// <param name="sliceCriteria">Criteria to slicing countable elements. May be null.</param>
        /// <typeparam name="T">Type of instances to select.</typeparam>
        /// <returns>The rows count.</returns>
        public int CountItems<T>(string masterEntityName, int id, string sliceCriteria) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // sliceCriteria may be null or empty. In that case only the master row condition is
            // counted.
            string masterRowCondition = SqlExpression.Eq(masterEntityName + "Id", id);
            if (!string.IsNullOrEmpty(sliceCriteria))
            {
                masterRowCondition = SqlExpression.And(masterRowCondition, sliceCriteria);
            }

            return this.CountItems<T>(masterRowCondition);
        }

        /// <summary>
        /// Selects a count of items from database, corresponding to slicing criteria.
        /// </summary>
        /// <typeparam name="T">The type of returning elements.</typeparam>
        /// <param name="sliceCriteria">The slice criteria.</param>
        /// <returns>Rows count.</returns>
        public virtual int CountItems<T>(SqlExpr sliceCriteria)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            return this.CountItems<T>(this.databaseInstance.SqlExpressionEx.ToSql(sliceCriteria));
        }

        /// <summary>
        /// Selects a count of items from database, corresponding to slicing criteria.
        /// </summary>
        /// <typeparam name="T">The type of returning elements.</typeparam>
        /// <param name="sliceCriteria">The slice criteria.</param>
        /// <returns>Rows count.</returns>
        public int CountItems<T>(string sliceCriteria)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // A null join counts rows from the model's table alone.
            return this.CountItems<T>(null, sliceCriteria);
        }

        public string CountItemsSql(string sliceCriteria, string tableName)
        {
            return SqlQueryFormater.FormatCountQuery(null, tableName, sliceCriteria);
        }

        public virtual int CountItems<T>(string join, string sliceCriteria)
                where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            var temp = new T();

            string query = SqlQueryFormater.FormatCountQuery(join, temp.TableName, sliceCriteria);
            // The count query runs without a transaction.
            return SqlValueConverter.GetIntValue(this.databaseInstance.ExecuteSQLScalar(query, null));
        }

        /// <summary>
        /// Selects a count of items from database, corresponding to slicing criteria.
        /// </summary>
        /// <typeparam name="T">The type of returning elements.</typeparam>
        /// <param name="sliceCriteria">The slice criteria.</param>
        /// <returns>Rows count.</returns>
        private int CountItems<T>(SliceCriterion sliceCriteria)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            var temp = new T();

            // This overload passes the criterion to the formatter as a command, so its values are
            // not pasted into the SQL text.
            DbCommand query = this.databaseInstance.SqlQueryFormater.FormatCountQuery(temp.TableName, sliceCriteria);
            return SqlValueConverter.GetIntValue(this.databaseInstance.ExecuteSQLScalar(query, null));
        }

        /// <summary>
        /// Counts items before specified item, corresponded to filtering criteria.
        /// Use filter property, with values, provided in propertyValue parameter to view criteria for counting.
        /// </summary>
        /// <param name="masterEntityName">The master entity name.</param>
        /// <param name="id">The identifier of <paramref name="masterEntityName"/> parameter.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="property">The property.</param>
        /// <param name="keyAbstraction">The key abstraction.</param>
        /// <param name="isAscending">The is ascending.</param>
        /// <param name="filterCriteria">The filter criteria.</param>
        /// <typeparam name="T">Type of items to count.</typeparam>
        /// <returns>rows count.</returns>
        public int CountItemsBefore<T>(
            string masterEntityName,
            int id,
            object propertyValue,
            string property,
            IKeyAbstraction keyAbstraction,
            bool isAscending,
            string filterCriteria = null)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // The master condition compares the column named masterEntityName plus "Id". For
            // example, "Case" and 3 compare CaseId with 3.
            string masterCriterion = SqlExpression.Eq(masterEntityName + "Id", id);
            return this.CountItemsBefore<T>(masterCriterion, propertyValue, property, keyAbstraction, isAscending, filterCriteria);
        }

        public int CountItemsBefore<T>(
            string masterCriterion,
            object propertyValue,
            string property,
            IKeyAbstraction keyAbstraction,
            bool isAscending,
            string filterCriteria)
            where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            return this.CountItemsBeforeFunc<T>(
                               masterCriterion, propertyValue, property, keyAbstraction, isAscending, filterCriteria);
        }

        private int CountItemsBeforeFunc<T>(
                string masterCriterion,
                object propertyValue,
                string property,
                IKeyAbstraction keyAbstraction,
                bool isAscending,
                string filterCriteria) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {

            // With no sort property, the position is the number of matching rows whose Id is below
            // propertyValue, so propertyValue must be an Id here.
            if (string.IsNullOrEmpty(property))
            {
                string query = SqlDetachedCriteria.Create(
                    filterCriteria, SqlExpression.And(masterCriterion, SqlExpression.Lt("Id", propertyValue)));
                return this.CountItems<T>(query);
            }
            else
            {
                // The position is the rows that sort strictly before the value, plus the rows tied
                // on the value that have a smaller Id. For example, with ascending values 1, 2, 2,
                // 2 (Ids 5, 6, 7, 8) and the item being 2 with Id 7, the result is 1 + 1 = 2.
                SliceCriterion query = SqlDetachedCriteria.Create(
                    filterCriteria,
                    SliceCriterion.And(
                        masterCriterion,
                        isAscending ? SliceCriterion.Lt(property, propertyValue) : SliceCriterion.Gt(property, propertyValue)));

                int aboveCount = this.CountItems<T>(query);
                // Ties are ordered by Id ascending even when isAscending is false, so the count
                // matches a listing that breaks ties the same way.
                query =
                    SqlDetachedCriteria.Create(
                            filterCriteria,
                            SliceCriterion.And(
                                SliceCriterion.And(masterCriterion,
                                                   SliceCriterion.Eq(property, propertyValue)),
                        SliceCriterion.Lt("Id", keyAbstraction.Id))
                            );

                int placed = this.CountItems<T>(query);
                return aboveCount + placed;
            }
        }

        public virtual int CountItemsBefore<T>(
                SqlExpr masterCriterion,
                object propertyValue,
                string property,
                IKeyAbstraction keyAbstraction,
                bool isAscending,
                string filterCriteria) where T : IDbReaderConstructable<T>, IDataModelView, new()
            {
                return this.CountItemsBeforeFunc<T>(
                    this.databaseInstance.SqlExpressionEx.ToSql(masterCriterion), propertyValue, property,
                    keyAbstraction, isAscending, filterCriteria);
            }

        /// <summary>
        /// Select items from database by filter.
        /// </summary>
        /// <typeparam name="T">Type of items to select. Must implement DataModelView.</typeparam>
        /// <param name="whereCriterion">The where criterion.</param>
        /// <returns>Collection of the selecting items.</returns>
        public IEnumerable<T> FindAll<T>(string whereCriterion, object additionalArg = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // int.MaxValue as the page size asks for every matching row in a single query.
            return this.GetNextItems<T>(0, null, int.MaxValue, whereCriterion, additionalArg);
        }

        /// <summary>
        /// Select items from database by filter.
        /// </summary>
        /// <typeparam name="T">Type of items to select. Must implement DataModelView.</typeparam>
        /// <param name="masterEntityName">Name of the master entity.</param>
        /// <param name="masterEntityId">The master entity identifier.</param>
        /// <param name="sliceCriteria">The slice criterion.</param>
        /// <returns>Collection of the selecting items.</returns>
        public IEnumerable<T> FindAll<T>(string masterEntityName, int masterEntityId, string sliceCriteria, object additionalArg = null) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // The master condition is combined with the slice criteria by And, and the rows are
            // read through the 500-row paging of AllItems.
            string condition = SqlExpression.And(sliceCriteria, SqlExpression.Eq(masterEntityName + "Id", masterEntityId));
            return this.AllItems<T>(null, condition, additionalArg);
        }

        /// <summary>
        /// Find the first item by set of criteria.
        /// </summary>
        /// <param name="masterEntityName">Name of the master entity.</param>
        /// <param name="masterEntityId">The master entity identifier.</param>
        /// <param name="detailEntityId">The detail entity identifier.</param>
        /// <param name="detachedCriteria">The detached criteria.</param>
        /// <typeparam name="T">Type of object to find.</typeparam>
        /// <returns>Instance, if exist.</returns>
        public T FindByCriterions<T>(string masterEntityName, int masterEntityId, int detailEntityId, string detachedCriteria) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            string mainEntityCriterion = SqlExpression.Eq(masterEntityName + "Id", masterEntityId);

            return this.FindByCriterions<T>(detailEntityId, SqlExpression.And(mainEntityCriterion, detachedCriteria));
        }

        /// <summary>
        /// Find the first item by set of criteria.
        /// </summary>
        /// <param name="detailEntityId">The detail entity identifier.</param>
        /// <param name="detachedCriteria">The detached criteria.</param>
        /// <typeparam name="T">Type of object to find.</typeparam>
        /// <returns>Instance, if exist.</returns>
        public T FindByCriterions<T>(int detailEntityId, string detachedCriteria) where T : IDbReaderConstructable<T>, IDataModelView, new()
        {
            // The item must match both the detached criteria and the given Id. The result is the
            // first row found, or the default value.
            string condition = SqlExpression.And(detachedCriteria, SqlExpression.Eq("Id", detailEntityId));
            return this.FindOne<T>(condition);
        }
   }
}
