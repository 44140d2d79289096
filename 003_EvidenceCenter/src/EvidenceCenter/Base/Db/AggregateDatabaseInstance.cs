/*
 * Describes the SQLite database for aggregated data, stored in aggregatedata.db, by overriding the
 * file name, the SQL sub-folder, the precompiled file name and the ordered creation script list
 * that its SqliteDatabaseInstance base consumes. The class holds no state of its own beyond what
 * the base keeps, and the ProtoContract attribute marks it for protobuf-net serialization.
 */
using System.Data.Common;
using System.Data.SQLite;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Db.Expr;
using ProtoBuf;

namespace EvidenceCenter.Base.Db
{
	[ProtoContract]
	public sealed class AggregateDatabaseInstance : SqliteDatabaseInstance
	{

		public const string AggregatedDataDbFileName = "aggregatedata.db";

		public override string FileName
		{
			get { return AggregatedDataDbFileName; }
		}

		/// <summary>
		/// Scripts are listed in run order: createdb.sql first, then upgrade scripts whose second
		/// version in each name equals the first version of the next name, so a new script belongs
		/// at the end and continues that chain.
		/// </summary>
		private static readonly UpdateScriptDescriptor[] sqliteDbCreationScripts = new UpdateScriptDescriptor[]
																				   {
																					   new UpdateScriptDescriptor("createdb.sql"),
																					   new UpdateScriptDescriptor("Upgrade__7_5_1542_0__7_6_1642_0.sql"),
																					   new UpdateScriptDescriptor("Upgrade__7_6_1642_0__7_6_1645_0.sql"),
																					   new UpdateScriptDescriptor("Upgrade__7_6_1645_0__8_3_1845_0.sql"),
																					   new UpdateScriptDescriptor("Upgrade__8_3_1845_0__8_3_1847_0.sql"),
																					   new UpdateScriptDescriptor("Upgrade__8_3_1847_0__8_5_2224_0.sql"),
																				   };

		protected override UpdateScriptDescriptor[] SqliteDbCreationScripts
		{
			get { return sqliteDbCreationScripts; }
		}

		protected override string SqliteSqlSubFolder { get; } = "aggregate";

		public AggregateDatabaseInstance()
		{
		}

		public AggregateDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "") : base(tasklogger, dbFolder)
		{
		}

		/// <summary>
		/// The precompiled file name is the database file name with ".dat" appended.
		/// </summary>
		private const string PrecompiledAggregatedDataDbFileName = "aggregatedata.db.dat";

		protected override string PrecompiledDbName
		{
			get { return PrecompiledAggregatedDataDbFileName; }
		}
	}
}
