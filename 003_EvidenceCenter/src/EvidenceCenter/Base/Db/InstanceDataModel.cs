/*
 * Bundles a SQLite database instance, table name, key abstraction type, optional slice criteria
 * and field list for one table.
 */
namespace EvidenceCenter.Base.Db {
  using System.Collections.Generic;
  using System.Linq;

  public sealed class InstanceDataModel {
    public SqliteDatabaseInstance Instance { get; private set; }
    public IEnumerable<string> Fields { get; private set; }
    public string TableName { get; private set; }
    public KeyAbstractionType KeyAbstractionType { get; private set; }
    public string SliceCriteria { get; private set; }

    public InstanceDataModel(DatabaseInstance instance, IEnumerable<string> fields, string tableName, KeyAbstractionType keyAbstractionType, string sliceCriteria = null) {
      // The as cast leaves Instance null for any non-SQLite instance.
      Instance = instance as SqliteDatabaseInstance;
      // Four fixed columns are appended after the given fields, without removing duplicates.
      var allFields = fields.Concat(new [] {"tableTypeId", "ProfileId", "DiskId", "ArtifactPath"}).ToList();
      Fields = allFields;
      TableName = tableName;
      KeyAbstractionType = keyAbstractionType;
      SliceCriteria = sliceCriteria;
    }
  }
}
