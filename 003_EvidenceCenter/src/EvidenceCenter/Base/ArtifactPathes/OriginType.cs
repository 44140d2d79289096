/*
 * Kinds of source an artifact path can come from, such as SQLite, plist, registry or JSON.
 */
namespace EvidenceCenter.Base.ArtifactPathes
{
  using System.Diagnostics.CodeAnalysis;

  public enum OriginType
  {
    General,

    SQLite,
    Plist,

    Registry,

    CarverDevice,
    OleItem,
    JSon,
    Exchange
  }
}
