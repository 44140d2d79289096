/*
 * Keeps conversation counts per contact and profile in the ContactConversationCount table of the
 * aggregated-data database, limited to the current case. InsertCount writes one row per call, with
 * the disk, the count and the current UTC ticks, inside the caller's transaction. CleanupCount
 * removes a profile's rows for the case in the same way. GetCountItem reads every row for a
 * contact in the current case and adds up their counts. A contact seen under several profiles or
 * disks therefore gets a single total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace EvidenceCenter.Base.Db.Counts
{
    public sealed class ContactCountItem : IDbReaderConstructable<ContactCountItem>, IDataModelView
    {
        public ContactCountItem()
        {
        }

        /// <summary>
        /// The argument order is contact then profile, the reverse of InsertCount's profileId,
        /// contactId.
        /// </summary>
        public ContactCountItem(int contactId, int profileId)
        {
            ContactId = contactId;
            ProfileId = profileId;
            CaseId = ApplicationEnvironment.CurrentCaseId;
        }

        public int CaseId { get; set; }
        public int ContactId { get; set; }
        public int Count { get; set; }
        public int DiskId { get; set; }
        public int ProfileId { get; set; }
        public long Timestamp { get; set; }

        #region IDataModelView Members

        public IList<string> FieldNamesToLoad
        {
            // Id is loaded with the other columns but is not part of the insert values.
            get { return Fields.Concat(new[] {"Id"}).ToList(); }
        }

        public IList<string> Fields
        {
            get { return fields; }
        }

        public int Id { get; set; }
        public string TableName { get { return "ContactConversationCount"; } }
        public string SliceCriterion { get { return "Id = @Id"; } }
        public IList<object> ValuesToStoreOnInsert
        {
            // Entries line up with the fields array position by position, so each value lands in
            // its column.
            get { return new object[] {CaseId, ContactId, ProfileId, DiskId, Count, Timestamp,}; }
        }

        #endregion

        private readonly string[] fields = new[]
                                               {
                                                   "CaseId",
                                                   "ContactId",
                                                   "ProfileId",
                                                   "DiskId",
                                                   "Count",
                                                   "Timestamp",

                                               };

        private static DatabaseInstance DbInstance
        {
            // Resolved on every access, so the helpers follow the aggregated-data instance current
            // at call time.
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

        /// <summary>
        /// Filters only on contact and case, not on profile or disk, so all of a contact's rows in
        /// the case match.
        /// </summary>
        private static string GetSliceCriteriaForCountItem(int contactId)
        {
            return
                SqlExpression.And(
                    SqlExpression.Eq("ContactId", contactId),
                    SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId));
        }

        /// <summary>
        /// Sums Count over all matching rows. For rows with counts 3 and 4 it returns 7, and with
        /// no rows the empty Sum gives 0.
        /// </summary>
        public static int GetCountItem( int contactId )
        {
            return ModelHelper.FindAll<ContactCountItem>(GetSliceCriteriaForCountItem( contactId )).Sum(item => item.Count );
        }

        public static void CleanupCount(IDbTransaction dbTransaction, IProfile profile)
        {
            // A null profile is ignored, so callers can pass one without checking.
            if (profile == null) return;
            // delete records with this case id and this profile id
            var conditionClause = SqlExpression.And(
                    SqlExpression.Eq("ProfileId", profile.Id),
                    SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId));
            ModelHelper.DeleteContentByCondition(dbTransaction, "ContactConversationCount", conditionClause );

        }

        /// <summary>
        /// Each call inserts a new row, so repeated calls for the same contact add up in
        /// GetCountItem rather than replacing an earlier value.
        /// </summary>
        public static void InsertCount(IDbTransaction dbTransaction, int diskId, int profileId, int contactId, int cnt)
        {
            ContactCountItem item = new ContactCountItem( contactId, profileId)
            {
                CaseId = ApplicationEnvironment.CurrentCaseId,
                DiskId = diskId,
                Count = cnt,
                Timestamp = DateTime.UtcNow.Ticks,
            };

            ModelHelper.InsertItems( dbTransaction, new[] {item} );
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public ContactCountItem InitializeByReader(DbDataReader reader, object additionalArg)
        {
            return reader.ReadFields(this);
        }
    }
}
