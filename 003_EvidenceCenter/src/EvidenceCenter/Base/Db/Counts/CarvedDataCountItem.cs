/*
 * Records counts of carved data per profile and DataProfileType in the CarvedDataCount table of
 * the aggregated-data database, keyed by the current case. InsertCount creates an item carrying
 * the case id from the environment and the current UTC ticks. It then inserts the item through the
 * model helper inside the caller's transaction. CleanupCount deletes all rows of one profile for
 * the current case within a transaction. GetSliceCriteriaForCountItem composes the profile, type
 * and case conditions for lookups, and rows are read back through InitializeByReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using EvidenceCenter.Base.Db.Expr;

namespace EvidenceCenter.Base.Db.Counts
{
    public sealed class CarvedDataCountItem : IDbReaderConstructable<CarvedDataCountItem>, IDataModelView
    {
        public CarvedDataCountItem()
        {
        }

        /// <summary>
        /// CaseId comes from the environment when the item is built, not when it is inserted.
        /// </summary>
        public CarvedDataCountItem(int profileId, DataProfileType kat)
        {
            ProfileId = profileId;
            DataProfileType = kat;
            CaseId = ApplicationEnvironment.CurrentCaseId;
        }

        public int CaseId { get; set; }
        public int DiskId { get; set; }
        public int ProfileId { get; set; }
        public DataProfileType DataProfileType { get; set; }
        public int Count { get; set; }
        public long Timestamp { get; set; }

        #region IDataModelView Members

        public IList<string> FieldNamesToLoad
        {
            // "Id" is loaded with the other columns but is left out of the insert, so the database
            // supplies it.
            get { return Fields.Concat(new[] {"Id"}).ToList(); }
        }

        public IList<string> Fields
        {
            get { return fields; }
        }

        public int Id { get; set; }
        public string TableName { get { return "CarvedDataCount"; } }
        public string SliceCriterion { get { return "Id = @Id"; } }
        public IList<object> ValuesToStoreOnInsert
        {
            // Same order as the fields array: CaseId, ProfileId, DataProfileType, Count,
            // Timestamp.
            get { return new object[] {CaseId, ProfileId, DataProfileType, Count, Timestamp,}; }
        }

        #endregion

        /// <summary>
        /// Column names for insert and load; the enum property maps to the DataProfileType column
        /// by name.
        /// </summary>
        private readonly string[] fields = new[]
                                               {
                                                   "CaseId",
                                                   "ProfileId",
                                                   "DataProfileType",
                                                   "Count",
                                                   "Timestamp"
                                               };

        /// <summary>
        /// Looked up on each access, so a changed aggregated-data instance is picked up without
        /// rebuilding anything.
        /// </summary>
        private static DatabaseInstance DbInstance { get { return ApplicationEnvironment.AggregatedDataDbInstance; } }
        private static ModelHelperInstance ModelHelper { get { return DbInstance.ModelHelper; } }
        private static SqlExpressionInstance SqlExpression { get { return DbInstance.SqlExpression; } }

        public static string GetSliceCriteriaForCountItem(int profileId, DataProfileType kat)
        {
            // Nests two And calls, giving (ProfileId and type) and CaseId, so lookups never cross
            // cases.
            return
                SqlExpression.And(
                    SqlExpression.And(
                        SqlExpression.Eq("ProfileId", profileId),
                        SqlExpression.Eq("DataProfileType", kat)),
                    SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId));
        }

        public static void CleanupCount(IDbTransaction dbTransaction, IProfile device)
        {
            // delete records with this case id and this profile id

            var conditionClause = SqlExpression.And(
                    SqlExpression.Eq("ProfileId", device.Id),
                    SqlExpression.Eq( "CaseId", ApplicationEnvironment.CurrentCaseId));
            // The table name literal has to match TableName for the delete to hit the rows this
            // class inserts.
            ModelHelper.DeleteContentByCondition( dbTransaction, "CarvedDataCount", conditionClause );
        }

        /// <summary>
        /// Unlike the browser counts, cnt is not checked, so a zero count is stored as a row.
        /// </summary>
        public static void InsertCount( IDbTransaction dbTransaction, int diskId, int profileId,
                                       DataProfileType dataProfileType, int cnt)
        {
            var item = new CarvedDataCountItem(profileId, dataProfileType)
            {
                DiskId = diskId,
                Count = cnt,
                Timestamp = DateTime.UtcNow.Ticks,
            };
            ModelHelper.InsertItems(dbTransaction, new[] { item });
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public CarvedDataCountItem InitializeByReader(DbDataReader reader, object additionalArg)
        {
            return reader.ReadFields(this);
        }
    }
}
