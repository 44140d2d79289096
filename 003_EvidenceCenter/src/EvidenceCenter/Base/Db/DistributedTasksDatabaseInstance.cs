namespace EvidenceCenter.Base.Db {
  using System;
  using System.Data;
  using System.Data.Common;
  using System.IO;

  /// <summary>
  /// Distributed task database access instance.
  /// Implements access to Distributed Tasks database - an SQLite database which is used 
  /// to distribute tasks between application instances for post precessing and other heavy operations.
  /// </summary>
  [ProtoBuf.ProtoContract]
  public sealed class DistributedTasksDatabaseInstance : SqliteDatabaseInstance {

    /// Database file name. This database file contains sequences of sql expressions to create EC SQLite database.
    private const string PrecompiledDistributedTasksDbFileName = "distributed.tasks.db.dat";

    /// <summary>
    /// Default distributed tasks database file name.
    /// </summary>
    public const string DistributedTasksDbFileName = "distributed.tasks.db";

    /// <summary>
    /// These three queue tables are the ones emptied by ClearTasksQueue and by CopyDatabase.
    /// </summary>
    public const string PostProcessingTableName = "PostProcessorQueue";
    public const string ContactCalculationQueueTableName = "ContactCalculationQueueItem";
    public const string EntityCalculationQueueTableName = "EntityCalculationQueue";

    /// <summary>
    /// Scripts are applied in array order; a new upgrade script belongs at the end.
    /// </summary>
    private static readonly UpdateScriptDescriptor[] sqliteDbCreationScripts =
      {
        new UpdateScriptDescriptor("createdb.sql", false),
        new UpdateScriptDescriptor("Upgrade__7_6_1641_0__7_6_1642_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__7_6_1642_0__7_6_1655_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__7_6_1655_0__7_6_1667_0.sql", false)
      };

    public override string FileName {
      get { return DistributedTasksDbFileName; }
    }

    protected override UpdateScriptDescriptor[] SqliteDbCreationScripts {
      get { return sqliteDbCreationScripts; }
    }

    protected override string SqliteSqlSubFolder { get; } = "distributed";

    public DistributedTasksDatabaseInstance() {
    }

    public DistributedTasksDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "")
      : base(tasklogger, dbFolder) {
    }

    protected override string PrecompiledDbName {
      get { return PrecompiledDistributedTasksDbFileName; }
    }

    /// <summary>
    /// Function is overriden because it uses timestmaps table which does not exist at distributed tasks database.
    /// </summary>
    public override long GetWriteTimeStamp(int? caseId = null) {
      // distributed tasks database does not use write timestamps
      return 0;
    }

    /// <summary>
    /// Distributed tasks database has no timestamps.  
    /// </summary>
    protected override void WriteTimeStamp(IDbTransaction transaction) {
      // distributed tasks database has no timesatamps
    }

    public void ClearTasksQueue() {
      // Id greater than zero matches every row with a positive key, emptying each queue table.
      var conditionCode = this.SqlExpression.Gt("Id", 0);
      this.ModelHelper.DeleteContentByCondition(PostProcessingTableName, conditionCode);
      this.ModelHelper.DeleteContentByCondition(ContactCalculationQueueTableName, conditionCode);
      this.ModelHelper.DeleteContentByCondition(EntityCalculationQueueTableName, conditionCode);
    }

    public override bool CopyDatabase(string targetDirectory) {
      // generate full file database path
      var targetFile = Path.Combine(targetDirectory,FileName);

      // run parent function
      var copyOperationResult = base.CopyDatabase(targetDirectory);
      if (!copyOperationResult) {
        return false;
      }

      // check if the database file copied
      if (!File.Exists(targetFile)) {
        // Reports failure when the base copy claims success but the expected file is absent.
        this.logger.Trace("Base copy operation succeeded, but file '{0}' is not created", targetFile);
        return false;
      }

      // try to cleanup in gentle way, if failed then use hard reset
      try {
        // try to open dst database file and cleanup all tables
        // distributed database file does not contain any data now 
        var connectionString = string.Format(SqliteDbConnectionString, targetFile);
        // A separate connection to the copy is used so the live queue tables are untouched.
        using (var connection = this.OpenDbConnection(connectionString))
        using (var dbCommand = this.ConstructCommand(connection, "")) {
          dbCommand.CommandText = string.Format("DELETE FROM {0}", PostProcessingTableName);
          dbCommand.ExecuteNonQuery();
          dbCommand.CommandText = string.Format("DELETE FROM {0}", EntityCalculationQueueTableName);
          dbCommand.ExecuteNonQuery();
          dbCommand.CommandText = string.Format("DELETE FROM {0}", ContactCalculationQueueTableName);
          dbCommand.ExecuteNonQuery();
        }
      } catch (Exception ex) {
        // in case of some problem use hard reset approach
        logger.LogError(
          "It's not possible to cleanup post processing queue gently. Hard reset approach will be applied.", ex);
        // If the tables cannot be emptied, the copy is deleted and true is still returned, so the
        // target may hold no queue database.
        File.Delete(targetFile);
      }
      return true;
    }
  }
}
