namespace EvidenceCenter.Base.Db
{
  using System;

  public interface ISqlServerAbstraction
  {
    /// <summary>
    /// Lets callers tell SQL Server failures apart from other errors, so they can handle connection
    /// problems separately.
    /// </summary>
    bool IsSqlRelatedException(Exception ex);

    /// <summary>
    /// Checks that the login in connectionInfo can connect. This method returns no result, so a
    /// failure has to be reported some other way.
    /// </summary>
    void CheckSqlLogin(IConnectionInfo connectionInfo);

    /// <summary>
    /// Builds a new set of connection settings. The overload with an argument starts from the
    /// values of an existing connection.
    /// </summary>
    IConnectionInfo CreateConnectionInfo();

    IConnectionInfo CreateConnectionInfo(IConnectionInfo originalConnection);

    /// <summary>
    /// Check, whether Sql server contains given login or db user
    /// </summary>
    /// <param name="userName">Sql user or login name to compare to</param>
    /// <param name="connectionInfoInfo">Sql server connection</param>
    /// <returns>True, if user or login exists with such name, false otherwise</returns>
    bool IsSqlLoginOrUserExists(string userName, IConnectionInfo connectionInfoInfo);

    /// <summary>
    /// Create Sql user with sysadmin role and password specified with userPassword
    /// </summary>
    /// <param name="connectionInfo">Sql server connection</param>
    /// <param name="userName">user name</param>
    /// <param name="userPassword">user password</param>
    /// <returns>true user successfully created, false otherwise</returns>
    bool CreateSqlUser(IConnectionInfo connectionInfo, string userName, string userPassword);

    /// <summary>
    /// Drop Sql user with userName in Sql server specified with Sql connection info
    /// </summary>
    /// <param name="connectionInfo">Sql server connection</param>
    /// <param name="userName">user name to be dropped</param>
    /// <returns>true user successfully dropped, false otherwise</returns>
    bool DeleteSqlUser(IConnectionInfo connectionInfo, string userName);
  }

  /// <summary>
  /// The value type of a field across the tables of a multi-table view. Members are numbered
  /// implicitly, so add new ones at the end.
  /// </summary>
  public enum FieldType
  {
    Int,
    String,
    DateTime,
    ULong,
    Long,
  }
}
