/*
 * Keeps one last-update time per case in the TimeStamp table of whichever database instance the
 * caller passes in. Update looks up the row for the current case and inserts it with the current
 * UTC ticks if it is missing. Otherwise it rewrites only the row's Timestamp column. Both paths
 * run within the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

using System.Data.Common;
namespace EvidenceCenter.Base.Db.Entity
{
    internal sealed class TimeStamp : IDbReaderConstructable<TimeStamp>, IDataModelView
    {
        private readonly string[] fields = new[] {
            "CaseId",
            "Timestamp"
        };

        public TimeStamp() {
        }

        /// <summary>
        /// Stamps the new item with the current UTC time in ticks.
        /// </summary>
        public TimeStamp(int caseId) {
            CaseId = caseId;
            Timestamp = CurrentTimeStamp;
        }

        public int CaseId { get; set; }

        public long Timestamp { get; set; }

        /// <summary>
        /// DateTime ticks are 100-nanosecond units, read fresh on every access.
        /// </summary>
        private static long CurrentTimeStamp { get { return DateTime.UtcNow.Ticks; } }

        #region IDataModelView Members

        public IList<string> FieldNamesToLoad {
            get { return Fields.Concat( new[] { "Id" } ).ToList( ); }
        }

        public IList<string> Fields {
            get { return fields; }
        }

        public int Id { get; set; }
        public string TableName { get { return "TimeStamp"; } }
        public string SliceCriterion { get { return "Id = @Id"; } }
        public IList<object> ValuesToStoreOnInsert {
            get { return new object[] { CaseId, Timestamp, }; }
        }

        #endregion

        public static void Update( DatabaseInstance dbInstance, System.Data.IDbTransaction transaction )  {
            var currentCase = ApplicationEnvironment.CurrentCase;
            // With no open case, or a case id of zero or less, nothing is recorded.
            if ( currentCase == null ) return;
            var caseId = currentCase.Id;
            if ( caseId <= 0 ) return;

            var namedModelHelper = dbInstance.ModelHelper;
            var sqlExpr = dbInstance.SqlExpression;

            // Searching by CaseId finds the case's existing row, if any, which decides between
            // insert and update.
            var timeStamp = namedModelHelper.FindOne<TimeStamp>(sqlExpr.Eq("CaseId", caseId), null);
            if (timeStamp == null)
            {
                timeStamp = new TimeStamp(caseId);
                namedModelHelper.InsertItems(transaction, new [] { timeStamp });
            }
            else
            {
                timeStamp.Timestamp = CurrentTimeStamp;
                // Only the Timestamp column is written, paired by position with the new value.
                namedModelHelper.Update(transaction, timeStamp, new [] {"Timestamp"}, new object[] {timeStamp.Timestamp});    
            }
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public TimeStamp InitializeByReader(DbDataReader reader, object additionalArg)
        {
            return reader.ReadFields(this);
        }
    }
}
