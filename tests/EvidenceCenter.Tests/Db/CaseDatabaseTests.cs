using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Db.Counts;
using EvidenceCenter.Base.Db.Sqlite;
using EvidenceCenter.Tests.Start;
using Xunit;

namespace EvidenceCenter.Tests.Db
{
    /// <summary>Case stores created from the shipped schema, written through the write queue and read back.</summary>
    public class CaseDatabaseTests : IDisposable
    {
        private static readonly string ModelRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlite");

        private readonly string caseFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public CaseDatabaseTests()
        {
            Directory.CreateDirectory(caseFolder);
            Fennetor.IO.Configuration.InitializeAppLayer(caseFolder, ModelRoot, false);
            Fennetor.IO.Configuration.InitializeCaseDataLayer(caseFolder, null, false);
            ApplicationEnvironment.GlobalLog = new DummyLogger();
            ApplicationEnvironment.FeaturesManager = new WizardHost.Features();
            ApplicationEnvironment.CurrentCase = new Case();
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            Directory.Delete(caseFolder, true);
        }

        [Fact]
        public void ANewCaseStoreTakesRowsThroughTheWriteQueueAndGivesThemBack()
        {
            Assert.Equal(DatabaseUpdateCodes.OK, DatabaseInstance.CreateOrUpdate(DbEngine.SqlLite, null));
            Assert.True(File.Exists(Path.Combine(caseFolder, "socialgraph.db")));

            using (var db = new CasesDatabaseInstance(new DummyLogger()))
            {
                Assert.Equal(2, db.ModelHelper.InsertItems(new[] { new ProfileRow(8, 2), new ProfileRow(9, 1) }));

                var finished = db.ModelHelper.FindAll<ProfileRow>(db.SqlExpression.Eq("Status", 2)).Single();
                Assert.Equal(new[] { 1, 8 }, new[] { finished.Id, finished.DataTypeInfoId });
                Assert.True(db.GetWriteTimeStamp() > 0);
                Assert.False(db.IsTrial);
            }
        }

        [Fact]
        public void AStoreOfANewerVersionIsRefused()
        {
            Assert.Equal(DatabaseUpdateCodes.OK, DatabaseInstance.CreateOrUpdate(DbEngine.SqlLite, null));
            using (var db = new CasesDatabaseInstance(new DummyLogger()))
            {
                db.DoDatabaseChangeOperation(tr => db.ExecuteSQLScalar("UPDATE DbVersion SET Minor = Minor + 1", tr));
            }

            Assert.Equal(DatabaseUpdateCodes.CaseNewerThanApplication, DatabaseInstance.CreateOrUpdate(DbEngine.SqlLite, null));
        }

        [Fact]
        public void AChangeThatFailsPartWayLeavesNothingBehind()
        {
            using (var db = new CasesDatabaseInstance(new DummyLogger()))
            {
                Assert.Throws<InvalidOperationException>(() => db.DoDatabaseChangeOperation(tr =>
                {
                    db.ModelHelper.InsertItems(tr, new[] { new ProfileRow(1, 2) });
                    throw new InvalidOperationException("failed after the first row");
                }));

                Assert.Empty(db.ModelHelper.FindAll<ProfileRow>(null));
            }
        }

        [Fact]
        public void AWriteWaitsWhileAnotherInstanceWritesTheStore()
        {
            using (var first = new CasesDatabaseInstance(new DummyLogger()))
            using (var second = new CasesDatabaseInstance(new DummyLogger()))
            using (var writing = new ManualResetEventSlim())
            {
                var holder = new Thread(() => first.DoDatabaseChangeOperation(tr =>
                {
                    first.ModelHelper.InsertItems(tr, new[] { new ProfileRow(1, 2) });
                    writing.Set();
                    Thread.Sleep(5000);
                }));
                holder.Start();
                Assert.True(writing.Wait(30000));

                Assert.Equal(1, second.ModelHelper.InsertItems(new[] { new ProfileRow(2, 2) }));
                holder.Join();
                Assert.Equal(new[] { 1, 2 }, second.ModelHelper.FindAll<ProfileRow>(null).Select(p => p.DataTypeInfoId));
            }
        }

        [Fact]
        public void AnInstanceSerializedForAChildProcessOpensTheSameStore()
        {
            using (var db = new CasesDatabaseInstance(new DummyLogger()))
            using (var stream = new MemoryStream())
            {
                db.ModelHelper.InsertItems(new[] { new ProfileRow(8, 2) });
                ProtoBuf.Serializer.Serialize<DatabaseInstance>(stream, db);
                stream.Position = 0;
                using (var copy = ProtoBuf.Serializer.Deserialize<DatabaseInstance>(stream))
                {
                    Assert.True(copy.Initialize());
                    Assert.Equal(db, copy);
                    Assert.Equal(8, copy.ModelHelper.FindOne<ProfileRow>(1).DataTypeInfoId);
                }
            }
        }

        [Fact]
        public void CountsComeBackFromTheAggregateStoreUnderTheirOwnColumns()
        {
            using (var db = new AggregateDatabaseInstance(new DummyLogger()))
            {
                ApplicationEnvironment.AggregatedDataDbInstance = db;
                db.DoDatabaseChangeOperation(tr =>
                {
                    MailCountItem.InsertCount(tr, 1, 2, 3, 5, 6);
                    MailCountItem.InsertCount(tr, 1, 4, 3, 1, 1);
                    BrowserCountItem.InsertCount(tr, 1, 2, BrowserArtifactType.Cookie, 7);
                    RegistryCountItem.InsertCount(tr, 1, 2, 9, 4, 8);
                    db.ModelHelper.InsertItems(tr, new[] { new RegistryCountItem { CaseId = 2, RegistryArtifactId = 9, ItemsCount = 50, ItemsCountRecursive = 50 } });
                });

                Assert.Equal(Tuple.Create(6, 7), MailCountItem.GetCountItem(3));
                Assert.Equal(Tuple.Create(4, 8), RegistryCountItem.GetCountItem(9));
                Assert.Equal(BrowserArtifactType.Cookie, BrowserCountItem.GetCounts(2).Single().BrowserArtifactType);
                ApplicationEnvironment.AggregatedDataDbInstance = null;
            }
        }

        [Fact]
        public void PagesAreCutByOffsetAndRowCount()
        {
            using (var db = new CasesDatabaseInstance(new DummyLogger()))
            {
                db.ModelHelper.InsertItems(Enumerable.Range(1, 5).Select(i => new ProfileRow(i, 2)).ToList());
                Func<int, int, IEnumerable<int>> page = (from, rows) =>
                    db.ModelHelper.GetNextItems<ProfileRow>(from, (Order)null, rows, (string)null, null).Select(p => p.Id);

                Assert.Equal(new[] { 3, 4 }, page(2, 2));
                Assert.Equal(new[] { 4, 5 }, page(3, -1));
                Assert.Equal(new[] { 1 }, page(0, 0));
            }
        }

        [Fact]
        public void EachTemplateHoldsTheSchemaOfItsScript()
        {
            foreach (var folder in Directory.GetDirectories(ModelRoot))
            {
                var template = Directory.GetFiles(folder, "*.dat").Single();
                var script = File.ReadAllText(Path.Combine(folder, "createdb.sql"));
                using (var built = new SQLiteConnection("Data Source=:memory:"))
                using (var shipped = new SQLiteConnection("Data Source=" + template + ";Read Only=True"))
                {
                    built.Open();
                    shipped.Open();
                    new SQLiteCommand(script, built).ExecuteNonQuery();
                    Assert.Equal(Schema(built), Schema(shipped));
                }
            }
        }

        private static string Schema(SQLiteConnection connection)
        {
            using (var reader = new SQLiteCommand("SELECT sql FROM sqlite_master ORDER BY name", connection).ExecuteReader())
            {
                var lines = new List<string>();
                while (reader.Read())
                    lines.Add(reader.GetString(0));
                using (var version = new SQLiteCommand("SELECT Major, Minor, Build FROM DbVersion", connection).ExecuteReader())
                    while (version.Read())
                        lines.Add(string.Join(".", version.GetInt64(0), version.GetInt64(1), version.GetInt64(2)));
                return string.Join("\n", lines);
            }
        }

        /// <summary>A row of the Profile table of cases.db.</summary>
        private sealed class ProfileRow : IDataModelView, IDbReaderConstructable<ProfileRow>
        {
            public ProfileRow() { }

            public ProfileRow(int dataTypeInfoId, int status)
            {
                DataTypeInfoId = dataTypeInfoId;
                Status = status;
            }

            public int Id { get; set; }
            public int DataTypeInfoId { get; private set; }
            public int Status { get; private set; }
            public IList<string> FieldNamesToLoad { get { return Fields.Concat(new[] { "Id" }).ToList(); } }
            public IList<string> Fields { get { return new[] { "DataTypeInfoId", "Status" }; } }
            public string TableName { get { return "Profile"; } }
            public string SliceCriterion { get { return "Id = @Id"; } }
            public IList<object> ValuesToStoreOnInsert { get { return new object[] { DataTypeInfoId, Status }; } }

            public ProfileRow InitializeByReader(DbDataReader reader, object additionalArg)
            {
                return new ProfileRow(reader.GetIntValue("DataTypeInfoId"), reader.GetIntValue("Status")) { Id = reader.GetIntValue("Id") };
            }
        }

        private sealed class Case : ICase
        {
            public KeyAbstractionType KeyAbstractionType { get { return default(KeyAbstractionType); } }
            public int Id { get { return 1; } }
            public string Description { get; set; }
            public string CreatedBy { get; set; }
            public DateTime CreatedAt { get; set; }
            public IList<IDisk> Disks { get { return new List<IDisk>(); } }
            public string CaseName { get { return "case"; } }
            public IList<IProfile> ModelProfiles { get { return new List<IProfile>(); } }
            public TimeZoneInfo TimeZone { get { return TimeZoneInfo.Utc; } }
            public int ProfilesCount { get { return 0; } }
            public string TimeZoneId { get { return "UTC"; } }
        }
    }
}
