/*
 * Holds the column names of a grouping, set once at construction.
 */
namespace EvidenceCenter.Base.Db {
  using System.Collections.Generic;

  public sealed class Group {
    public IEnumerable<string> Columns { get; private set; }

    public Group(IEnumerable<string> columns) {
      Columns = columns;
    }
  }
}
