/*
 * Maps rows of the ProfileCount table, which holds an artifact Count and a FileCount per case,
 * disk and profile. The two kinds are written as separate rows: InsertArtifactCount leaves
 * FileCount at 0, and InsertFileCount leaves Count at 0. The two cleanups split on FileCount, so
 * each kind can be removed and rewritten without touching the other. The getters sum one column
 * over the matching rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.ArtifactPathes;
using System;
namespace EvidenceCenter.Base.Db.Counts
{
    using ModelExpression = Func<SqlExpressionInstance, string>;

    public sealed class ProfileCountItem : IDbReaderConstructable<ProfileCountItem>, IDataModelView
    {
        #region Fields

        /// <summary>
        /// Order must match ValuesToStoreOnInsert position by position.
        /// </summary>
        private readonly string[] fields = new string[] {
            "CaseId",
            "DiskId",
            "ProfileId", 
            "Count",
            "FileCount", 
            "Timestamp"
        };
        #endregion

        #region Properties
        public int CaseId { get; set; }
        public int ProfileId { get; set; }
        public int DiskId { get; set; }
        public int Count { get; set; }
        public int FileCount { get; set; }
        public long Timestamp { get; set; }
        #endregion

        #region Factory Methods
        public ProfileCountItem()
        { }
        /// <summary>
        /// Sets ProfileId and the current CaseId. The insert methods fill in the rest.
        /// </summary>
        private ProfileCountItem(int profileId)
        {
            ProfileId = profileId;
            CaseId = ApplicationEnvironment.CurrentCaseId;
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
            get { return "ProfileCount"; }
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
                    Count,
                    FileCount,
                    Timestamp
                };
            }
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

        #region Artifact access
        /// <summary>
        /// File-count rows have Count 0, so only artifact rows add to this sum.
        /// </summary>
        public static int GetArtifactCount(int profileId)
        {
            return GetArtifactCountBySliceCriteria(GetSliceCriteriaForCountItem(profileId));
        }

        /// <summary>
        /// The condition is used as given; no case restriction is added here. No matching rows give
        /// 0.
        /// </summary>
        public static int GetArtifactCountBySliceCriteria(string sliceCriteria)
        {
            return ModelHelper.FindAll<ProfileCountItem>(sliceCriteria).Sum(cntItem => cntItem.Count);
        }

        /// <summary>
        /// Artifact rows have FileCount 0, so only file-count rows add to this sum.
        /// </summary>
        public static int GetFileCount(int profileId)
        {
            return GetFileCountBySliceCriteria(GetSliceCriteriaForCountItem(profileId));
        }

        /// <summary>
        /// Returns every current-case row, across all profiles and disks, of both kinds.
        /// </summary>
        public static IEnumerable<ProfileCountItem> GetAllCaseCountItems()
        {
            // Passes null as the first argument to AllItems and the current case condition as the
            // second, with no additional argument.
            return ModelHelper.AllItems<ProfileCountItem>(null, CurrentCaseCriteria, null);
        }

        private static int GetFileCountBySliceCriteria(string sliceCriteria)
        {
            return ModelHelper.FindAll<ProfileCountItem>(sliceCriteria).Sum(cntItem => cntItem.FileCount);
        }

        /// <summary>
        /// For profile 7 this yields ProfileId = 7 AND CaseId = the current case.
        /// </summary>
        private static string GetSliceCriteriaForCountItem(int profileId)
        {
            return SqlExpression.And(SqlExpression.Eq("ProfileId", profileId), CurrentCaseCriteria);
        }

        /// <summary>
        /// Rebuilt on each read, so it always follows the current value of CurrentCaseId.
        /// </summary>
        private static string CurrentCaseCriteria
        {
            get { return SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId); }
        }

        #endregion

        #region Artifact modification
        public static void CleanupCount(IDbTransaction dbTransaction, IProfile profile)
        {
            if (profile == null)
                return;
            // Deletes only rows with FileCount 0, which are the artifact rows. A file-count row
            // inserted with a count of 0 also matches here.
            ModelHelper.DeleteContentByCondition(dbTransaction, "ProfileCount", SqlExpression.And(GetSliceCriteriaForCountItem(profile.Id), SqlExpression.Eq("FileCount", 0)));
        }

        public static void CleanupFileCount(IDbTransaction transaction, IProfile profile)
        {
            if (profile == null)
                return;
            // Deletes rows whose FileCount is not 0, leaving the artifact rows in place.
            ModelHelper.DeleteContentByCondition(transaction, "ProfileCount", SqlExpression.And(GetSliceCriteriaForCountItem(profile.Id), SqlExpression.Not(SqlExpression.Eq("FileCount", 0))));
        }

        public static void InsertArtifactCount(IDbTransaction dbTransaction, int diskId, int profileId, int cnt)
        {
            // FileCount stays 0, which is what marks this row as an artifact row for the cleanups.
            var itm = new ProfileCountItem(profileId) { DiskId = diskId, Count = cnt, Timestamp = DateTime.UtcNow.Ticks};
            ModelHelper.InsertItems(dbTransaction, new[] { itm });
        }

        public static void InsertFileCount(IDbTransaction dbTransaction, int diskId, int profileId, int fileCnt)
        {
            // Count stays 0. If fileCnt is 0, the row is indistinguishable from an artifact row.
            var itm = new ProfileCountItem(profileId) { DiskId = diskId, FileCount = fileCnt, Timestamp = DateTime.UtcNow.Ticks };
            ModelHelper.InsertItems(dbTransaction, new[] { itm });
        }
        #endregion

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public ProfileCountItem InitializeByReader(DbDataReader reader, object additionalArg)
        {
            // ReadFields fills the properties and its result is returned as the item.
            return reader.ReadFields(this);
        }
    }
}
