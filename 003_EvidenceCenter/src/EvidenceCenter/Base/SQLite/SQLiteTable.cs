/*
 * Base for a SQLite table description. It holds the table name and an ordered column list, and
 * finds columns by name through StringHelper.EqInvNoCase or by position. Subclasses supply the
 * primary key and disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Base.SQLite
{
    /// <summary>
    /// SQLite table
    /// </summary>
    public abstract class SQLiteTable : IDisposable
    {
        protected readonly string tableName;
        protected readonly List<SQLiteColumn> columns = new List<SQLiteColumn>();

        public abstract SQLiteColumn[] PrimaryKey { get; set; }

        public virtual string TableName
        {
            get { return tableName; }
        }

        public virtual IEnumerable<SQLiteColumn> Columns
        {
            get { return columns; }
        }

        public virtual long RowCount
        {
            // -1 stands for an unknown row count unless a subclass overrides it.
            get { return -1; }
        }

        public long FreelistRowCount { get; set; }

        public long JournalRowCount { get; set; }

        public virtual SQLiteColumn this[string columnName]
        {
            get
            {
                // Returns the first matching column, or null when none matches.
                return columns.FirstOrDefault(curColumn => StringHelper.EqInvNoCase(curColumn.ColumnName, columnName));
            }
        }

        public virtual SQLiteColumn this[int ordinal]
        {
            get
            {
                // A List indexer, so an ordinal outside 0..ColumnCount-1 throws.
                return columns[ordinal];
            }
        }

        public virtual int ColumnCount
        {
            get { return columns.Count; }
        }

        /// <summary>
        /// Leaves tableName null.
        /// </summary>
        protected SQLiteTable()
        {
        }

        protected SQLiteTable(string tableName)
        {
            this.tableName = tableName;
        }

        public virtual void AddColumn(SQLiteColumn column)
        {
            columns.Add(column);

            // Ordinal equals the list index, so the third column added gets 2, keeping it in step
            // with this[int].
            column.Ordinal = columns.Count - 1;
        }

        public virtual bool ColumnContains(string columnName)
        {
            return columns.FirstOrDefault(column => StringHelper.EqInvNoCase(column.ColumnName, columnName)) != null;
        }

        public abstract void Dispose();
    }
}
