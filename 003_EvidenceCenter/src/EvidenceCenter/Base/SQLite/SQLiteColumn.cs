/*
 * Describes one column of a SQLiteTable: its name, position, type, default value, and primary-key
 * and not-null flags, plus a free Tag. Each instance gets a new Guid.
 */
using System;

namespace EvidenceCenter.Base.SQLite
{
    /// <summary>
    /// Column in SQLite table
    /// </summary>
    public sealed class SQLiteColumn
    {
        public Guid UniqueColumnId = Guid.NewGuid();

        public SQLiteTable SQLiteTable { get; private set; }

        /// <summary>
        /// Set by SQLiteTable.AddColumn to the column's index in that table.
        /// </summary>
        public int Ordinal { get; set; }

        public string ColumnName { get; set; }

        public Type Type { get; set; }

        public object DefaultValue { get; set; }

        public bool IsPrimaryKey { get; set; }

        public bool IsNotNull { get; set; }

        public object Tag { get; set; }

        public SQLiteColumn(string columnName, SQLiteTable sqliteTable) : this(columnName)
        {
            SQLiteTable = sqliteTable;
        }

        public SQLiteColumn(string columnName)
        {
            ColumnName = columnName;
            // SQLiteItem's indexer returns this empty-string default for a column the row does not
            // hold.
            DefaultValue = string.Empty;
        }
    }
}
