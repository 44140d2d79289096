/*
 * Creates SQLite origins from table rows. Rows from Wal or Journal are attributed to journalFile
 * and all others to dbFile. A non-empty tableName overrides the row's own TableName.
 */
namespace EvidenceCenter.Base.ArtifactPathes.OriginCreators
{
    public sealed class SQLiteOriginCreator
    {
        private readonly IDbFile dbFile;
        private readonly IDbFile journalFile;

        public SQLiteOriginCreator(IDbFile dbFile, IDbFile journalFile = null)
        {
            this.dbFile = dbFile;
            // journalFile is optional; when it is null, journal rows get an origin with a null
            // file.
            this.journalFile = journalFile;
        }

        public ArtifactOrigin CreateSQLiteOrigin(ArtifactSQLiteTable sqliteTable, string tableName = "")
        {
            if (dbFile == null || sqliteTable == null)
                return null;

            return new ArtifactOrigin(sqliteTable.IsJournalOrigin() ? journalFile : dbFile, sqliteTable.RowId, sqliteTable.SQLiteItemOrigin,
                string.IsNullOrEmpty(tableName) ? sqliteTable.TableName : tableName, sqliteTable.Offset, sqliteTable.Length);
        }
    }
}
