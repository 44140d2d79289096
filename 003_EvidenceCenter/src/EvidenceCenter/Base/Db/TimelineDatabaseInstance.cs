/*
 * Timeline store: a SQLite database in timeline.db, started from the precompiled timeline.db.dat
 * in the "timeline" subfolder of the data model root and upgraded by the script list at the
 * bottom. It reports 0 as its write timestamp and writes none during transactions.
 */
using System.Data;
using System.Data.SQLite;
using EvidenceCenter.Base.Db.Sqlite;
using EvidenceCenter.Base.Helpers;
namespace EvidenceCenter.Base.Db
{
	[ProtoBuf.ProtoContract]
	public sealed class TimelineDatabaseInstance : SqliteDatabaseInstance
	{
		#region Consts
		public const string TimelineDbFileName = "timeline.db";
		const string PrecompiledTimelineDbFileName = "timeline.db.dat";
		#endregion

		#region Properties
		public override string FileName
		{
			get
			{
				return TimelineDbFileName;
			}
		}

		protected override UpdateScriptDescriptor[] SqliteDbCreationScripts
		{
			get { return sqliteDbCreationScripts; }
		}

		protected override string SqliteSqlSubFolder { get;} = "timeline";
		#endregion

		#region Constructors
		public TimelineDatabaseInstance()
		{
		}

		public TimelineDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "") : base(tasklogger, dbFolder)
		{
		}

		#endregion

		#region Implementation
		protected override string PrecompiledDbName
		{
			get
			{
				return PrecompiledTimelineDbFileName;
			}
		}

		public override long GetWriteTimeStamp(int? caseId=null)
		{
			return 0;
		}

		protected override void WriteTimeStamp(IDbTransaction transaction)
		{
		}
		#endregion

		/// <summary>
		/// Order matters: Update takes the last entry as the expected schema version, so a new
		/// upgrade script goes at the end. createdb.sql carries no version in its name.
		/// </summary>
		static readonly UpdateScriptDescriptor[] sqliteDbCreationScripts =
		new[]
		{
			new UpdateScriptDescriptor("createdb.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1641_0__7_6_1642_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1642_0__7_6_1655_0.sql"),
		};
	}
}
