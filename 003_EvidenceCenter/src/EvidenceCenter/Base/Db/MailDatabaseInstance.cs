namespace EvidenceCenter.Base.Db
{
  using ProtoBuf;

  /// <summary>
  /// Mail database access instance.
  /// Implements access to mail database - an SQLite database which is used to store all information
  /// about email and chat messages.
  /// </summary>
  [ProtoContract]
  public sealed class MailDatabaseInstance: CommonDatabaseInstance
  {
    /// Database file name. This database file contains sequences of sql expressions to create EC SQLite database.
    private const string PrecompiledMailDbFileName = "mail.db.dat";

    /// <summary>
    /// Default mail database file name.
    /// </summary>
    public const string MailDbFileName = "mail.db";

    /// <summary>
    /// Hides the base class's cached helper so that the override below can cache the mail-specific
    /// helper type.
    /// </summary>
    private ModelHelperInstance modelHelper;
    
    /// <summary>
    /// Scripts run in array order starting from createdb.sql; each upgrade follows the one before
    /// it.
    /// </summary>
    private static readonly UpdateScriptDescriptor[] sqliteDbCreationScripts =
      {
        new UpdateScriptDescriptor("createdb.sql", false),
        new UpdateScriptDescriptor("Upgrade__7_4_1278_0__7_5_1591_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__7_6_1641_0__7_6_1642_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__8_0_1709_0__8_0_1725_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__8_0_1725_0__8_0_1776_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__8_0_1776_0__8_3_1830_0.sql", false),
        new UpdateScriptDescriptor("Upgrade__8_3_1830_0__8_4_2056_0.sql", false)
      };

    /// <summary>
    /// Returns database file name.
    /// </summary>
    public override string FileName {
      get { return MailDbFileName; }
    }
    protected override UpdateScriptDescriptor[] SqliteDbCreationScripts { get { return sqliteDbCreationScripts; } }
    protected override string SqliteSqlSubFolder { get; } = "mail";
    public MailDatabaseInstance ()
    {
    }

    public MailDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "")
      : base(tasklogger, dbFolder)
    {
    }

    protected override string PrecompiledDbName { get { return PrecompiledMailDbFileName; } }
        
    /// <summary>
    /// Provides access to database operations on model level.
    /// </summary>
    public override ModelHelperInstance ModelHelper
    {
      get {
        // Built on first use and cached; later calls return the same MailModelHelperInstance.
        return this.modelHelper ?? (this.modelHelper = new MailModelHelperInstance(this, this.logger));
      }
    }
  }
}
