/*
 * Model helper built by the mail database, keeping a typed reference to that instance.
 */
namespace EvidenceCenter.Base.Db
{
  internal sealed class MailModelHelperInstance: CommonModelHelperInstance
  {
    private readonly MailDatabaseInstance dbInstance;

    public MailModelHelperInstance (MailDatabaseInstance instance, ITaskLogger logger) :
      base(instance, logger)
    {
      this.dbInstance = instance;
    }
  }
}
