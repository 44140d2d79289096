/*
 * Holds one row read from a SQLite database. For each column it keeps, in lists aligned by
 * position, a display value, the raw bytes and the chosen conversion type. SetColumnType switches
 * a column's display between its original text and a big-endian conversion of its raw bytes. The
 * two-argument constructor builds an unreadable row by filling every column with a marker text and
 * empty bytes and marking it corrupted. Offset, Length and the database name locate the row for a
 * hex view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Be.Windows.Forms;
using BaseHelpers;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.TypeConverting;

namespace EvidenceCenter.Base.SQLite
{
    /// <summary>
    /// Row in SQLite table
    /// </summary>
    public sealed class SQLiteItem : IKeyAbstraction
    {
        private readonly string corruptedString = "Corrupted item";
        private readonly byte[] corruptedBytes = new byte[0];
        private readonly List<object> defaultValues;
        private readonly List<byte[]> binaryValues;
        /// <summary>
        /// Index i here matches index i in values, defaultValues and binaryValues. Columns are
        /// found by Equals, and each one starts as SupportedConverterTypes.Default.
        /// </summary>
        private readonly List<Pair<SQLiteColumn, SupportedConverterTypes>> columnsAndTypes;
        private readonly List<object> values;
        private readonly string databaseName;

        public IEnumerable<SQLiteColumn> Columns
        {
            get { return columnsAndTypes.Select(columnAndType => columnAndType.First); }
        }

        public IEnumerable<object> Values
        {
            get { return values; }
        }

        public object this[SQLiteColumn column]
        {
            get
            {
                // A column that is missing from this row, or whose position lies beyond the values
                // read, yields that column's own DefaultValue.
                var index = columnsAndTypes.FindIndex(columnAndType => columnAndType.First.Equals(column));
                return index < 0 || index >= values.Count
                           ? column.DefaultValue
                           : values[index];
            }
        }

        public SupportedConverterTypes GetColumnType(SQLiteColumn column)
        {
            return columnsAndTypes.Find(columnAndType => columnAndType.First.Equals(column)).Second;
        }

        public void SetColumnType(SQLiteColumn column, SupportedConverterTypes type)
        {
            var index = columnsAndTypes.FindIndex(columnAndType => columnAndType.First.Equals(column));

            // Default restores the text captured at construction; any other type reconverts the
            // stored raw bytes.
            if (index >= 0 && index < values.Count)
            {
                values[index] = type == SupportedConverterTypes.Default
                                    ? defaultValues[index]
                                    : TypeConverterHelper.ConvertToStringByType(binaryValues[index], type, Endianness.BigEndian);
            }

            columnsAndTypes[index].Second = type;

        }

        public bool IsCorruptedItem { get; private set; }

        public SQLiteOrigin SQLiteOrigin { get; set; }

        public KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.Browsable; }
        }

        public int Id { get; private set; }

        public long RowId { get; private set; }

        public DataSourceType HexDataSourceType
        {
            get { return DataSourceType.File; }
        }

        public string HexDataSourceName
        {
            get
            {
                // Gives null for a row with no columns, otherwise the database name.
                if (Columns.FirstOrDefault() == null)
                    return null;

                return databaseName;
            }
        }

        public IByteProvider ByteProvider { get; set; }

        public long Offset { get; private set; }
        
        public long Length { get; private set; }

        public SQLiteItem(int id, IEnumerable<SQLiteColumn> columns)
        {
            Id = id;

            columnsAndTypes = GetColumnAndTypes(columns).ToList();
            // Only this constructor sets the flag; the full constructor leaves it false.
            IsCorruptedItem = true;
            defaultValues = new List<object>();
            binaryValues = new List<byte[]>();
            for (int i = 0; i < columnsAndTypes.Count; i++)
            {
                defaultValues.Add(corruptedString);
                binaryValues.Add(corruptedBytes);
            }
            values = new List<object>(defaultValues);
		}

        public SQLiteItem(int id, long rowId, IEnumerable<object> defaultValue, IEnumerable<byte[]> binaryValue,
            IEnumerable<SQLiteColumn> columns, long offset, long length, string databaseName, SQLiteOrigin sqliteOrigin)
        {
            Id = id;
            RowId = rowId;

            // Byte arrays become hex strings and other values their ToString, so the display lists
            // hold only strings.
            defaultValues = defaultValue.Select(PatchByteValue).ToList();
            // A separate copy lets SetColumnType overwrite displayed values while defaultValues
            // keeps the originals.
            values = new List<object>(defaultValues);
            binaryValues = binaryValue.ToList();

            columnsAndTypes = GetColumnAndTypes(columns).ToList();
            Offset = offset;
            Length = length;

            this.databaseName = databaseName;

            SQLiteOrigin = sqliteOrigin;
        }

        private static object PatchByteValue(object value)
        {
            var buffer = value as byte[];

            if (buffer == null)
                return value.ToString();

            return TypeConverterHelper.ByteArrayToHexString(buffer);
        }

        private IEnumerable<Pair<SQLiteColumn, SupportedConverterTypes>> GetColumnAndTypes(IEnumerable<SQLiteColumn> columns)
        {
            return columns.Select(column => new Pair<SQLiteColumn, SupportedConverterTypes>(column, SupportedConverterTypes.Default));
        }
    }
}
