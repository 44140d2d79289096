/*
 * Base record for a row read from an SQLite table. It carries row id, origin kind, deletion flag
 * and byte range, which SQLiteOriginCreator turns into an ArtifactOrigin.
 */
using Fennetor.IO;

namespace EvidenceCenter.Base.ArtifactPathes
{
    public abstract class ArtifactSQLiteTable
    {
        public abstract string TableName { get; }
        public long RowId { get; set; }
        public SQLiteOrigin SQLiteItemOrigin { get; set; }
        public bool IsDeleted { get; set; }
        public long Offset { get; set; }
        public long Length { get; set; }

        /// <summary>
        /// Wal and Journal rows count as journal rows, but Ordinal rows do not.
        /// </summary>
        public bool IsJournalOrigin()
        {
            return SQLiteItemOrigin == SQLiteOrigin.Wal || SQLiteItemOrigin == SQLiteOrigin.Journal;
        }
    }
}
