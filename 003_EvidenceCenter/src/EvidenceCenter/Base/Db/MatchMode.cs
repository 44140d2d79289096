/*
 * Where a search term must match: anywhere, at the start, or at the end.
 */
namespace EvidenceCenter.Base.Db
{
  public enum MatchMode
  {
    Anywhere = 0,
    Start = 1,
    End = 2
  }
}
