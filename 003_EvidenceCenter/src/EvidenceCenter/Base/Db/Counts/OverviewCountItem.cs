/*
 * Maps rows of the OverviewCount table. Each row holds a count and a recursive count per case,
 * disk and profile, keyed by an overview type id and a second type id that defaults to -1.
 * InsertCount adds one row per call. GetCount and GetCountRec sum over every current-case row
 * matching both type ids, across all disks and profiles. CleanupCount removes one profile's rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.ArtifactPathes;
using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.Base.Db.Counts
{
    using ModelExpression = Func<SqlExpressionInstance, string>;
    using ProfileExpression = Func<IProfile, string>;

    public sealed class OverviewCountItem : IDbReaderConstructable<OverviewCountItem>, IDataModelView
    {
        #region Fields
        /// <summary>
        /// Order must match ValuesToStoreOnInsert position by position.
        /// </summary>
        private readonly string[] fields = new string[] {
            "CaseId",
            "DiskId",
            "ProfileId", 
            "OverviewTypeId",
            "OverviewTypeId2",
            "Count",
            "CountRec",
            "Timestamp"
        };
        #endregion

        #region Properties
        public int CaseId { get; set; }

        public int DiskId { get; set; }
        public int ProfileId { get; set; }
        public int OverviewTypeId { get; set; }
        public int OverviewTypeId2 { get; set; }
        public int Count { get; set; }
        public int CountRec { get; set; }
        public long Timestamp { get; set; }

        #endregion

        #region Factory Methods
        public OverviewCountItem()
        { }
        /// <summary>
        /// Used by InsertCount. It stamps the row with the current case at construction time.
        /// </summary>
        private OverviewCountItem(int overviewTypeId, int overviewTypeId2 = -1)
        {
            OverviewTypeId = overviewTypeId;
            OverviewTypeId2 = overviewTypeId2;
            CaseId = ApplicationEnvironment.CurrentCaseId;
        }
        #endregion

        #region Common methods
        private static DatabaseInstance DbInstance
        {
            get { return ApplicationEnvironment.AggregatedDataDbInstance; }
        }

        private static ModelHelperInstance ModelHelper
        {
            get { return DbInstance.ModelHelper; }
        }

        private static SqlExpressionInstance SqlExpression
        {
            get { return DbInstance.SqlExpression; }
        }
        #endregion

        #region Interface<IDataModelView>
        public IList<string> FieldNamesToLoad
        {
            get
            {
                // Id is appended for loading only.
                return Fields.Concat(new[] { "Id" }).ToList();
            }
        }

        public IList<string> Fields
        {
            get { return fields; }
        }

        public int Id { get; set; }

        public string TableName
        {
            get { return "OverviewCount"; }
        }

        public string SliceCriterion
        {
            get { return "Id = @Id"; }
        }

        public IList<object> ValuesToStoreOnInsert
        {
            get
            {
                return new List<object> {
                    CaseId,
                    DiskId,
                    ProfileId,
                    OverviewTypeId,
                    OverviewTypeId2,
                    Count,
                    CountRec,
                    Timestamp
                };
            }
        }
        #endregion

        #region OverviewCountItem access
        /// <summary>
        /// The default -1 for the second id matches InsertCount's default, so rows inserted without
        /// a second id are found by calls that also omit it. For example, two current-case rows for
        /// the same pair with Count 4 and 6, under different profiles, give 10. Sum over no rows
        /// gives 0.
        /// </summary>
        public static int GetCount(int overviewTypeId, int overviewTypeId2 = -1)
        {
            return ModelHelper.FindAll<OverviewCountItem>(GetSliceCriteriaForCountItem(overviewTypeId, overviewTypeId2)).Sum(cntItem => cntItem.Count);
        }

        /// <summary>
        /// This has no default second id, so callers must pass -1 explicitly to reach rows inserted
        /// without one.
        /// </summary>
        public static int GetCountRec(int overviewTypeId, int overviewTypeId2)
        {
            return ModelHelper.FindAll<OverviewCountItem>(GetSliceCriteriaForCountItem(overviewTypeId, overviewTypeId2)).Sum(cntItem => cntItem.CountRec);
        }

        /// <summary>
        /// Builds (OverviewTypeId AND OverviewTypeId2) AND CaseId, with CaseId taken from the
        /// current case at call time.
        /// </summary>
        private static string GetSliceCriteriaForCountItem(int overviewTypeId, int overviewTypeId2)
        {
            return
                SqlExpression.And(SqlExpression.And(
                                      SqlExpression.Eq("OverviewTypeId", overviewTypeId),
                                      SqlExpression.Eq("OverviewTypeId2", overviewTypeId2)),SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId));
        }
        #endregion

        #region OverviewCountItem modification
        /// <summary>
        /// The enum is cast to its int value. This overload always stores a second id of -1 and a
        /// CountRec of 0.
        /// </summary>
        public static void InsertCount(IDbTransaction dbTransaction, int diskId, int profileId, OverviewType overviewType, int cnt)
        {
            InsertCount(dbTransaction, diskId, profileId, (int)overviewType, cnt);
        }

        /// <summary>
        /// CountRec defaults to 0, so inserts that omit it add nothing to GetCountRec.
        /// </summary>
        public static void InsertCount(IDbTransaction dbTransaction, int diskId, int profileId, int overviewTypeId, int cnt, int overviewTypeId2 = -1, int countRec = 0)
        {
            var itm = new OverviewCountItem(overviewTypeId, overviewTypeId2)
            {
                DiskId = diskId,
                ProfileId = profileId,
                Count = cnt,
                CountRec = countRec,
                Timestamp = DateTime.UtcNow.Ticks
            };
            ModelHelper.InsertItems(dbTransaction, new[] { itm });
        }

        /// <summary>
        /// This delete matches on ProfileId and the current case, so it removes the profile's rows
        /// in the current case only.
        /// </summary>
        public static void CleanupCount(IDbTransaction dbTransaction, IProfile profile)
        {
            if (profile == null)
                return;
            // Runs inside the caller's transaction.
            ModelHelper.DeleteContentByCondition(dbTransaction, "OverviewCount",
                SqlExpression.And(SqlExpression.Eq("ProfileId", profile.Id), SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId)));
        }
        #endregion

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public OverviewCountItem InitializeByReader(DbDataReader reader, object additionalArg)
        {
            // ReadFields fills the properties and its result is returned as the item.
            return reader.ReadFields(this);
        }
    }
}
