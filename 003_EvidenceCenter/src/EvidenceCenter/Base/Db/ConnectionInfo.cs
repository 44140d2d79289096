/*
 * Database connection settings, given either as separate credential, server and database fields or
 * as a whole connection string, plus the supported engines.
 */
namespace EvidenceCenter.Base.Db
{
  public interface IConnectionInfo
  {
    string UserName { get; set; }

    string Password { get; set; }

    string ServerName { get; set; }

    string DatabaseName { get; set; }

    string ConnectionString { get; set; }

    bool IsDefault { get; }
  }

  public enum DbEngine
  {
    MsSql,
    SqlLite,
    OleDb
  }
}
