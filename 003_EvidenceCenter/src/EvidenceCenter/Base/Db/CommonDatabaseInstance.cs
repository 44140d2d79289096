/*
 * Is the central cases.db database; other SQLite databases are attached to its read connection by
 * alias so that one query can span several files. Attach and detach calls are reference-counted
 * per alias under a lock, so nested users share one ATTACH and only the last detach issues DETACH.
 * It owns a carved-data database instance created with the same logger and folder, disposes it
 * before itself, and lazily supplies a CommonModelHelperInstance as its model helper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using ProtoBuf;

namespace EvidenceCenter.Base.Db {
	[ProtoContract]
	public class CommonDatabaseInstance : SqliteDatabaseInstance {
		[ProtoMember(601, Name = "CarvedDataDbInstance")]
		private readonly DatabaseInstance carvedDataDbInstance;
		[ProtoMember(602, Name = "MailDbInstance")]
		private readonly DatabaseInstance mailDbInstance;

		private const string carvedDataDbAliasName = "";
		private const string mailDbAliasName = "";

		public CommonDatabaseInstance()
		{
		}

		public CommonDatabaseInstance(ITaskLogger logger = null, string dbFolder = "") : base(logger, dbFolder)
		{
			// The carved-data instance shares this instance's logger and database folder.
			carvedDataDbInstance = new CarvedDataDatabaseInstance(this.logger, dbFolder);
		}

		/// <summary>
		/// Per-alias count of current users; an entry is created at 0 on the first attach request
		/// for that alias and is never removed.
		/// </summary>
		private readonly Dictionary<string, int> attachedCount = new Dictionary<string, int>();

		private readonly object attachLocker = new object();

		/// <summary>
		/// Returns 0 when the alias is already attached and only the count rises, -1 when no attach
		/// query can be formatted (count left unchanged), otherwise the result of running the
		/// ATTACH statement. Example: two calls for alias A give counts 1 then 2, and only the
		/// first runs SQL.
		/// </summary>
		public int AttachDatabase(SqliteDatabaseInstance instanceToAttach, string aliasName) {
			lock(attachLocker) {
				if(!attachedCount.ContainsKey(aliasName))
					attachedCount.Add(aliasName, 0);
				if(attachedCount[aliasName]>0) {
					attachedCount[aliasName]++;
					return 0;
				}
				String attachQuery = sqlQueryFormater.FormatAttachQuery(instanceToAttach, aliasName);
				if(string.IsNullOrEmpty(attachQuery))
					return -1;
				attachedCount[aliasName]++;
				return ExecuteSQLNonQuery(attachQuery);
			}
		}

		/// <summary>
		/// The alias must have gone through AttachDatabase before, since the count is read without
		/// a presence check.
		/// </summary>
		public int DetachDatabase(string aliasName) {
			lock(attachLocker) {
				// Only the last user runs the detach; earlier ones just lower the count.
				if(--attachedCount[aliasName]>0)
					return 0;
				String attachQuery = sqlQueryFormater.FormatDetachQuery(aliasName);
				if(string.IsNullOrEmpty(attachQuery))
					return -1;
				return ExecuteSQLNonQuery(attachQuery);
			}
		}

		/// <summary>
		/// Attach and detach both run on readConnection; returns -1 when no command could be built.
		/// </summary>
		private int ExecuteSQLNonQuery(String sqlStatement) {
			using(DbCommand cmd = ConstructCommand(readConnection, sqlStatement)) {
				return cmd==null ? -1 : cmd.ExecuteNonQuery();
			}
		}

		private ModelHelperInstance modelHelper;
		public override ModelHelperInstance ModelHelper {
			get {
				return modelHelper ?? (modelHelper = new CommonModelHelperInstance(this, logger));
			}
		}

		public override void Dispose() {
			if (carvedDataDbInstance != null)
				carvedDataDbInstance.Dispose();
			base.Dispose();
		}


		protected override string PrecompiledDbName
		{
			get { return "dump.dat"; }
		}

		public override string FileName
		{
			get { return "cases.db"; }
		}

		protected override UpdateScriptDescriptor[] SqliteDbCreationScripts
		{
			// This database has no creation script list; any caller asking for one gets
			// NotSupportedException.
			get { throw new NotSupportedException(); }
		}
	}

}
