namespace EvidenceCenter.Base.ArtifactPathes
{
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// SQLite-specific path origins.
  /// </summary>
  public enum SQLiteOrigin
  {
    /// <summary>
    /// Ordinal is the first member, value 0. It is the default for an uninitialized field.
    /// </summary>
    Ordinal,

    Freelist,

    UnallocatedSpace,

    Wal,

    Journal
  }
}
