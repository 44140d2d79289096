/*
 * Base for the SQLite-backed stores; each subclass names its database file, the precompiled file
 * it starts from, and its list of schema scripts. Construction finds the file in the configured
 * folder or copies the precompiled one there, then opens two connections to it with a busy
 * timeout. The static CreateOrUpdate builds each store in turn and runs
 * CheckConsistencyAndUpgrade. That method reads the stored version from DbVersion, compares it
 * with the version named by the last script, and runs the newer scripts in one transaction on the
 * write connection. Instances compare equal when their file paths match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Fennetor.IO;
using BaseHelpers;
using EvidenceCenter.Base.Helpers;

namespace EvidenceCenter.Base.Db
{
	/// <summary>
	/// Tags for protobuf-net subtype serialization. Each number identifies a subclass in serialized
	/// data, so changing one would make data written earlier read as a different type.
	/// </summary>
	[ProtoBuf.ProtoContract]
	[ProtoBuf.ProtoInclude(100, typeof(TimelineDatabaseInstance))]
	[ProtoBuf.ProtoInclude(200, typeof(CarvedDataDatabaseInstance))]
	[ProtoBuf.ProtoInclude(300, typeof(MailDatabaseInstance))]
	[ProtoBuf.ProtoInclude(400, typeof(DistributedTasksDatabaseInstance))]
	[ProtoBuf.ProtoInclude(500, typeof(AggregateDatabaseInstance))]
	[ProtoBuf.ProtoInclude(600, typeof(CommonDatabaseInstance))]
	[ProtoBuf.ProtoInclude(700, typeof(SocialGraphDatabaseInstance))]
	[ProtoBuf.ProtoInclude(800, typeof(Db.Sqlite.CasesDatabaseInstance))]
	public abstract class SqliteDatabaseInstance : DatabaseInstance
	{
		#region Consts
		/// <summary>
		/// Format string filled with the database file path. It opens the file in WAL journal mode,
		/// which is why CopyDatabase also copies the -wal and -shm files.
		/// </summary>
		public const string SqliteDbConnectionString = "Data Source={0};Version=3;New=True;journal mode=WAL";
		#endregion

		#region Constructors
		public SqliteDatabaseInstance()
		{
		}

		protected SqliteDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "")
		{
			// A null or empty folder falls back to the configured case data root.
			DbFolder = string.IsNullOrEmpty(dbFolder) ? CasesDbFolder : dbFolder;
			var sqliteDbFilePath = CreateNewSqliteDbSchema(DbFolder, tasklogger);
			var sqliteDbConnectionString = string.Format(SqliteDbConnectionString, sqliteDbFilePath);
			// Both connections are opened from the same connection string and handed to
			// InitializeInstance together with the logger.
			InitializeInstance(OpenDbConnection(sqliteDbConnectionString), OpenDbConnection(sqliteDbConnectionString), tasklogger);
		}
		#endregion

		#region Properties
		protected abstract string PrecompiledDbName { get; }
		public abstract string FileName { get; }
		protected abstract UpdateScriptDescriptor[] SqliteDbCreationScripts { get; }

		public static string DataModelRootFolder
		{
			get
			{
				return Configuration.DbModelRootDir;
			}
		}

		/// <summary>
		/// Folder that holds the precompiled database and the schema scripts: the data model root,
		/// plus the subclass's subfolder when it has one.
		/// </summary>
		private string DatabaseSnapshotRootFolder
		{
			get
			{
				var subFolder = SqliteSqlSubFolder;
				return string.IsNullOrEmpty(subFolder)
							 ? DataModelRootFolder
							 : Path.Combine(DataModelRootFolder, subFolder);
			}
		}

		private static string CasesDbFolder
		{
			get
			{
				return Configuration.CaseDataRootDir;
			}
		}

		/// <summary>
		/// Serialized; it is also the base of DbFilepath, which Equals and GetHashCode compare.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name = "DbFolder")]
		string DbFolder { get; set; }

		/// <summary>
		/// The last entry of the subclass list; its file name gives the schema version the
		/// application expects.
		/// </summary>
		UpdateScriptDescriptor LatestSqliteDbCreationScript
		{
			get
			{
				return SqliteDbCreationScripts.LastOrDefault();
			}
		}

		string DbFilepath { get { return Path.Combine(DbFolder, FileName); } }

		public override DbEngine DbEngine
		{
			get
			{
				return DbEngine.SqlLite;
			}
		}

		protected virtual string SqliteSqlSubFolder { get; } = "";

		/// <summary>
		/// Schema version of the store: the row of table DbVersion that createdb.sql writes and each
		/// upgrade script moves on to the version it reaches. Default when it cannot be read.
		/// </summary>
		VersionNumber Version
		{
			get
			{
				try
				{
					using (var reader = ExecuteSQLReader("SELECT Major, Minor, Build FROM DbVersion;"))
					{
						if (reader == null || !reader.Read())
							return VersionNumber.Default;
						return new VersionNumber
							{
								Major = Convert.ToInt32(reader["Major"]),
								Minor = Convert.ToInt32(reader["Minor"]),
								Build = Convert.ToInt32(reader["Build"])
							};
					}
				}
				catch (Exception)
				{
					return VersionNumber.Default;
				}
			}
		}
		#endregion

		#region Implementation
		#region Database creation & upgrade

		/// <summary>
		/// Creates the folder if needed. An existing file is used as it is, with no copy; otherwise
		/// the precompiled database is copied in. The path is returned in every case, whether or
		/// not the copy succeeded.
		/// </summary>
		string CreateNewSqliteDbSchema(string rootFolder, ITaskLogger tasklogger)
		{
			rootFolder = rootFolder.EnsureExistence();
			var dbFilepath = Path.Combine(rootFolder, FileName);
			if (File.Exists(dbFilepath))
			{
				tasklogger.Trace("Using '{0}' DB file", dbFilepath);
				return dbFilepath;
			}
			
			if (!CreateEmptySqliteDb(dbFilepath, tasklogger))
			{
				tasklogger.Trace("Predefined database is not created");
				return dbFilepath;
			}

			return dbFilepath;
		}

		bool CreateEmptySqliteDb(string filepath, ITaskLogger tasklogger)
		{
			// The precompiled file sits in DatabaseSnapshotRootFolder, so each subclass starts
			// from its own snapshot.
			var precompiledCaseDbFilepath = Path.Combine(DatabaseSnapshotRootFolder, PrecompiledDbName);
			if (!File.Exists(precompiledCaseDbFilepath))
			{
				tasklogger.Trace("Precompiled DB '{0}' not found", precompiledCaseDbFilepath);
				return false;
			}

			// The copy overwrites any file already at the target.
			// ExceptionHelper.SafeLoggedHandler is given false as the fallback result for a failed
			// copy.
			return ExceptionHelper.SafeLoggedHandler(tasklogger,
				() =>
					{
						File.Copy(precompiledCaseDbFilepath, filepath, true);
						return true;
					},
				false,
				(Exception e)=>true);
		}

		/// <summary>
		/// Opens the connection before returning it, then sets SQLite's busy_timeout, which is in
		/// milliseconds, so 30000 means 30 seconds.
		/// </summary>
		protected override IDbConnection OpenDbConnection(string connectionString)
		{
            var result = new SQLiteConnection(connectionString);
            result.Open();
            // A write that finds the file locked by another process waits for it: this is the only
            // lock between processes where the named write mutex cannot be opened (Mono).
            using (var command = new SQLiteCommand("PRAGMA busy_timeout = 30000;", result))
                command.ExecuteNonQuery();

            return result;
        }

		/// <summary>
		/// Builds the command through ExceptionHelper.SafeLoggedHandler, with a null command as the
		/// fallback value.
		/// </summary>
		protected override DbCommand ConstructCommand(IDbConnection connection, string sqlQuery)
		{
		    return ExceptionHelper.SafeLoggedHandler(
		        logger, 
		        () => new SQLiteCommand(sqlQuery,(SQLiteConnection)connection),
                default(SQLiteCommand));		    
		}

		/// <summary>
		/// Returns false without copying when the read connection is null. The copy runs between
		/// WaitMutex and ReleaseMutex, with the release in finally, so it happens while this
		/// instance holds its mutex.
		/// </summary>
		public override bool CopyDatabase(string targetDirectory)
		{
			if (readConnection == null)
				return false;

			var sourceFile = DbFilepath;
			try
			{
				WaitMutex();

				var destinationFile = Path.Combine(targetDirectory, FileName);
				File.Copy(sourceFile, destinationFile, true);

				// In WAL mode recent writes can sit in the -wal file, so the main file alone may
				// not hold all content. Each side file is copied when present, under the matching
				// name next to the copy.
				var sqlLiteWalCheckpointFile = sourceFile + "-wal";
				var sqlLiteShmTempDatabaseFile = sourceFile + "-shm";

				if (File.Exists(sqlLiteWalCheckpointFile))
					File.Copy(sqlLiteWalCheckpointFile, destinationFile + "-wal", true);

				if (File.Exists(sqlLiteShmTempDatabaseFile))
					File.Copy(sqlLiteShmTempDatabaseFile, destinationFile + "-shm", true);
			}
			finally
			{
				ReleaseMutex();
			}

			return true;
		}

		DatabaseUpdateCodes CheckConsistency()
		{
			var featuresManager = ApplicationEnvironment.FeaturesManager;

			//if it is a trial version of the application and it is set to 
			//readonly then we should say that case database is broken
			if (IsTrial && featuresManager.IsReadOnly)
				return DatabaseUpdateCodes.BrokenTrial;

			return DatabaseUpdateCodes.OK;
		}

		/// <summary>
		/// Checks run in this order. An unreadable version gives Corrupted. No scripts at all gives
		/// OK after MarkAsTrial. A last script with no version in its name, such as createdb.sql
		/// alone, gives OK with no upgrade and no MarkAsTrial. A stored version newer than the last
		/// script gives CaseNewerThanApplication. Only after that do the scripts run, and any
		/// exception among them maps to Corrupted.
		/// </summary>
		DatabaseUpdateCodes Update()
		{
			var dbVersion = Version;
			if (dbVersion.IsDefault)
				return DatabaseUpdateCodes.Corrupted;

			var latestDbCreationScript = LatestSqliteDbCreationScript;
			if (latestDbCreationScript == null)
			{
				MarkAsTrial(ApplicationEnvironment.FeaturesManager.IsTrial);
				return DatabaseUpdateCodes.OK;
			}
			
			var currentVersion = latestDbCreationScript.GetVersion();
			if (currentVersion.IsDefault)
				return DatabaseUpdateCodes.OK;
			
			if (dbVersion.IsLater(currentVersion))
				return DatabaseUpdateCodes.CaseNewerThanApplication;
			
			var result = ExceptionHelper.SafeLoggedHandler(
				logger,
				() => CreateOrUpdateSchema(dbVersion),
				DatabaseUpdateCodes.Corrupted);
			if (result != DatabaseUpdateCodes.OK)
				return result;

			MarkAsTrial(ApplicationEnvironment.FeaturesManager.IsTrial);
			return DatabaseUpdateCodes.OK;
		}

		DatabaseUpdateCodes CheckConsistencyAndUpgrade()
		{
			var result = CheckConsistency();
			if (result != DatabaseUpdateCodes.OK)
				return result;

			return Update();
		}

		/// <summary>
		/// Keeps the array order, so scripts run oldest first only if the subclass lists them that
		/// way. createdb.sql parses to the all -1 default, which is never later than a readable
		/// stored version, so it is never run again. Example: stored 1.2.3 with scripts up to 1.2.3
		/// and 1.2.4 selects only the 1.2.4 script.
		/// </summary>
		IList<UpdateScriptDescriptor> GetSqliteUpdateSequence(VersionNumber curDbVersion)
		{
			IList<UpdateScriptDescriptor> result = new List<UpdateScriptDescriptor>();
			foreach (var updateScriptDescriptor in SqliteDbCreationScripts)
			{
				if (updateScriptDescriptor.GetVersion().IsLater(curDbVersion))
					result.Add(updateScriptDescriptor);
			}

			return result;
		}

		DatabaseUpdateCodes CreateOrUpdateSchema(VersionNumber dbVersion)
		{
			var scriptUpdateDescriptors = GetSqliteUpdateSequence(dbVersion);
			if (scriptUpdateDescriptors.Count == 0)
				return DatabaseUpdateCodes.OK;

			// Any selected script marked as breaking compatibility stops the whole upgrade before
			// anything runs.
			if (scriptUpdateDescriptors.Any((i, script) => script.BreakingCompatibility))
				return DatabaseUpdateCodes.NotPossibleToUpgrade;

			// All scripts share one transaction and one command on the write connection.
			var c = (SQLiteConnection)WriteConnection;
			using (var transaction = c.BeginTransaction())
			using (var command = new SQLiteCommand("", c, transaction))
			{
				foreach (var script in scriptUpdateDescriptors)
				{
					try
					{
						var scriptFilepath = Path.Combine(DatabaseSnapshotRootFolder, script.Filename);
						// A missing or empty script file is skipped without error.
						if (!File.Exists(scriptFilepath))
							continue;

						var sqliteQuery = FileHelper.ReadAllText(scriptFilepath);
						if (string.IsNullOrEmpty(sqliteQuery))
							continue;

						command.CommandText = sqliteQuery;
						command.ExecuteNonQuery();
					}
					catch (Exception)
					{
						// Returning here leaves the transaction uncommitted, so disposing it rolls
						// back every script run so far.
						logger.LogError("Script '{0}' failed", script.Filename);
						return DatabaseUpdateCodes.Corrupted;
					}
				}
				// The commit happens only after every selected script has run.
				transaction.Commit();
			}

			return DatabaseUpdateCodes.OK;
		}

		/// <summary>
		/// Creates or upgrades the stores one by one in this order and stops at the first code that
		/// is not OK, leaving the later stores untouched. Each instance is disposed after its
		/// check.
		/// </summary>
		protected internal static DatabaseUpdateCodes CreateOrUpdate()
		{
			var globalLog = ApplicationEnvironment.GlobalLog;
			Func<ITaskLogger, SqliteDatabaseInstance>[] constructors = 
			{
				logger=>new Db.Sqlite.CasesDatabaseInstance(logger), 
				logger=>new TimelineDatabaseInstance(logger),
				logger=>new CarvedDataDatabaseInstance(logger),
				logger=>new MailDatabaseInstance(logger),
				logger=>new DistributedTasksDatabaseInstance(logger),
				logger=>new AggregateDatabaseInstance(logger),
				logger=>new SocialGraphDatabaseInstance(logger)
			};
			foreach (var constructor in constructors)
				using (var dbinstance = constructor(globalLog))
				{
					globalLog.Trace("Create or upgrade {0}", dbinstance.DbFilepath);
					var result = dbinstance.CheckConsistencyAndUpgrade();
					if (result != DatabaseUpdateCodes.OK)
					{
						globalLog.Trace("Create or upgrade for '{0}' failed with code {1}", dbinstance.DbFilepath, result);
						return result;
					}
				}

			return DatabaseUpdateCodes.OK;
		}

		#endregion

		/// <summary>
		/// Equal when the other object is a SqliteDatabaseInstance whose file path is non-empty and
		/// matches this one by EqInvNoCase.
		/// </summary>
		public override bool Equals(object obj)
		{
			var dbinstance = obj as SqliteDatabaseInstance;
			if (dbinstance == null)
				return false;

			var path = dbinstance.DbFilepath;
			return !string.IsNullOrEmpty(path) && path.EqInvNoCase(DbFilepath);
		}

		public override int GetHashCode()
		{
			return string.IsNullOrEmpty(DbFilepath) ? base.GetHashCode() : DbFilepath.GetHashCode();
		}
		#endregion

		/// <summary>
		/// The path that GetFileNameNearExecutable gives for "sqlite".
		/// </summary>
		public static string DefaultDataModelRootFolder { get; } = ("sqlite").GetFileNameNearExecutable();
	}
}
