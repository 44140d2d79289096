/*
 * Supplies the SQL Server flavour of DatabaseInstance. It opens SqlConnections and builds
 * SqlCommands on them, and its schema check only tests whether a connection can be opened. The
 * parameterless constructor sits beside the protobuf-net ProtoContract attribute. Copying the
 * database to a folder throws NotSupportedException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using EvidenceCenter.Base.Helpers;
using ProtoBuf;

namespace EvidenceCenter.Base.Db.MsSql
{
	[ProtoContract]
    public sealed class MsSqlDatabaseInstance : DatabaseInstance
    {
        public override DbEngine DbEngine { get { return DbEngine.MsSql; } }

	    public MsSqlDatabaseInstance() { }

	    public MsSqlDatabaseInstance(string connectionString, ITaskLogger logger = null) : base(connectionString, logger) { }

	    /// <summary>
	    /// The SQL Server schema is kept by the server itself, so only the connection is checked:
	    /// a database that cannot be opened counts as corrupted.
	    /// </summary>
	    public static DatabaseUpdateCodes CreateOrUpdate(string connectionStr)
	    {
		    try
		    {
			    using (var connection = new SqlConnection(connectionStr))
				    connection.Open();
			    return DatabaseUpdateCodes.OK;
		    }
		    catch (Exception)
		    {
			    return DatabaseUpdateCodes.Corrupted;
		    }
	    }

	    public override bool CopyDatabase(string targetDirectory) { throw new NotSupportedException(); }

		/// <summary>
		/// The connection is returned already open, so the returned object can run commands at
		/// once.
		/// </summary>
		protected override IDbConnection OpenDbConnection(string connectionString)
		{
			var connection = new SqlConnection(connectionString);
			connection.Open();
			return connection;
		}
		protected override DbCommand ConstructCommand(IDbConnection connection, string sqlQuery)
		{
			// Command creation goes through ExceptionHelper.SafeLoggedHandler with this instance's
			// logger. The connection must really be a SqlConnection, or the cast fails inside that
			// handler.
			return ExceptionHelper.SafeLoggedHandler(logger, () => new SqlCommand(sqlQuery, (SqlConnection)connection));
		}
    }
}
