/*
 * Names where a recovered SQLite record was found, and maps each place to a localized display text
 * taken from the resource terms.
 */
namespace EvidenceCenter.Base.ArtifactPathes
{
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// SQLite-specific path origins.
  /// </summary>
  public enum SQLiteOrigin
  {
    Ordinal,

    Freelist,

    UnallocatedSpace,

    Wal,

    Journal
  }

  /// <summary>
  /// Display texts of the SQLite origins.
  /// </summary>
  public static class SQLiteOriginExtensions
  {
    public static string GetOriginString(this SQLiteOrigin origin)
    {
      switch (origin)
      {
        case SQLiteOrigin.Freelist:
          return Properties.Terms.FreelistSQLiteRecord;
        case SQLiteOrigin.UnallocatedSpace:
          return Properties.Terms.UnallocatedSpaceSQLiteRecord;
        case SQLiteOrigin.Wal:
          return Properties.Terms.WalSQLiteRecord;
        case SQLiteOrigin.Journal:
          return Properties.Terms.JournalSQLiteRecord;
        // Ordinal has no case of its own, so it lands here. Any integer cast to SQLiteOrigin that
        // is not a named member also gets the ordinary-record text.
        default:
          return Properties.Terms.OrdinalSQliteRecord;
      }
    }
  }
}
