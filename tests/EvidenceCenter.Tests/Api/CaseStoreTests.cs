using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Db.Sqlite;
using Fennetor.Api;
using Fennetor.Api.DataModel;
using EvidenceCenter.Tests.Start;
using Xunit;

namespace EvidenceCenter.Tests.Api
{
    /// <summary>Case stores are created from the shipped schema, written through the queue and read by DataContext.</summary>
    public class CaseStoreTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own empty folder, and Dispose
        /// removes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public CaseStoreTests()
        {
            Directory.CreateDirectory(folder);
            // The shipped schema is looked up next to the test binaries.
            string modelRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlite");
            // The app data root is shared with other tests and kept; only the model and case folders are this test's.
            Fennetor.IO.Configuration.InitializeAppLayer(Fennetor.IO.Configuration.AppDataRootDir ?? Path.GetTempPath(), modelRoot, false);
            Fennetor.IO.Configuration.InitializeCaseDataLayer(folder, null, false);
            ApplicationEnvironment.FeaturesManager = new WizardHost.Features();
            ApplicationEnvironment.GlobalLog = new DummyLogger();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void RowsWrittenThroughTheQueueAreReadBackAsParsedObjects()
        {
            // The app-layer database must report OK before a case store is opened on top of it.
            Assert.Equal(DatabaseUpdateCodes.OK, DatabaseInstance.CreateOrUpdate(DbEngine.SqlLite, null));

            using (var cases = new CasesDatabaseInstance(new DummyLogger(), folder))
            {
                cases.DoDatabaseChangeOperation(transaction =>
                {
                    // Status 2 makes this a profile that DataContext hands out.
                    cases.ExecuteSQLScalar("INSERT INTO Profile (Id, DataTypeInfoId, Status) VALUES (1, 8, 2)", transaction);
                    cases.ExecuteSQLScalar("INSERT INTO CallEntry (ProfileId, Duration, FromUin, ToUin) VALUES (1, 75, 'anna', 'bob')", transaction);
                });
                // Writes are queued; they must be drained, within 5000 ms, before the store closes
                // and DataContext reads the file.
                Assert.True(cases.WaitDbQueueDrain(5000));
            }

            using (var context = new DataContext(folder, new DummyLogger()))
            using (var finished = new ManualResetEvent(true))
            {
                Assert.True(context.WaitForNextData(finished));
                var call = context.CurrentProfileData.Single();
                string from;
                int duration;
                Assert.True(call.GetStringValue(Fields.ConversationFromUin, out from));
                Assert.True(call.GetIntValue(Fields.CallDuration, out duration));
                Assert.Equal("anna 75", from + " " + duration);
                Assert.False(context.WaitForNextData(finished));
            }
        }
    }
}
