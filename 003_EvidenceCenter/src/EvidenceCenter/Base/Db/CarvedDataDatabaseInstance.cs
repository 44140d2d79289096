/*
 * Describes the SQLite database for carved data, stored in carveddata.db, by supplying the file
 * name, the "carved" SQL sub-folder, the precompiled file name and the ordered creation scripts to
 * the SqliteDatabaseInstance base.
 */
using System.Data.Common;
using System.Data.SQLite;
using EvidenceCenter.Base.Db.Expr;
using ProtoBuf;

namespace EvidenceCenter.Base.Db
{
	[ProtoContract]
	public sealed class CarvedDataDatabaseInstance : SqliteDatabaseInstance
	{
		public const string CarvedDataDbFileName = "carveddata.db";

		public override string FileName
		{
			get { return CarvedDataDbFileName; }
		}

		/// <summary>
		/// createdb.sql runs first; each upgrade name's target version is the next name's source
		/// version, so new scripts are appended to keep that chain.
		/// </summary>
		private static readonly UpdateScriptDescriptor[] sqliteDbCreationScripts = new UpdateScriptDescriptor[]
			{
				new UpdateScriptDescriptor("createdb.sql"),
				new UpdateScriptDescriptor("Upgrade__7_6_1641_0__7_6_1642_0.sql"),
				new UpdateScriptDescriptor("Upgrade__7_6_1642_0__8_3_1860_0.sql"),
				new UpdateScriptDescriptor("Upgrade__8_3_1860_0__8_5_2241_0.sql"),

			};


		protected override UpdateScriptDescriptor[] SqliteDbCreationScripts
		{
			get { return sqliteDbCreationScripts; }
		}

		protected override string SqliteSqlSubFolder => @"carved";

		public CarvedDataDatabaseInstance()
		{
		}

		public CarvedDataDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "") : base(tasklogger, dbFolder)
		{
		}

		private const string PrecompiledCarvedDataDbFileName = "carveddata.db.dat";

		protected override string PrecompiledDbName
		{
			get { return PrecompiledCarvedDataDbFileName; }
		}
	}
}
