/*
 * Stores generic counts keyed by a primary id and a secondary id in the GeneralCount table of the
 * aggregated-data database. InsertCount stores a KeyAbstractionType's integer value as the
 * secondary id and inserts one row in the caller's transaction. GetCountItem finds the single row
 * for a primary and secondary id pair, and CleanupCountByProfile deletes the rows of one profile.
 * The table has no case id column, so none of these queries filter by case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EvidenceCenter.Base.Db.Counts {

    public sealed class GeneralCountItem : IDbReaderConstructable<GeneralCountItem>, IDataModelView {

        /// <summary>
        /// Column names for insert and load. Their order matches ValuesToStoreOnInsert, and there
        /// is no CaseId among them.
        /// </summary>
        private readonly string[] fields = new[] {
                                                     "PrimaryId",
                                                     "SecondaryId",
                                                     "Timestamp",
                                                     "Count",
                                                     "ProfileId",
                                                     "DiskId",
                                                     
                                                 };

        public GeneralCountItem( ) {
        }

        /// <summary>
        /// Private, so apart from reading, items are built only by InsertCount, which passes the
        /// master id and the enum value as integers.
        /// </summary>
        private GeneralCountItem( int profileId, int secondaryId ) {
            PrimaryId = profileId;
            SecondaryId = secondaryId;
        }

        public int Id { get; set; }

        public int PrimaryId { get; set; }

        public int SecondaryId { get; set; }

        public long Timestamp { get; set; }

        public int Count { get; set; }
        public int DiskId { get; set; }
        public int ProfileId { get; set; }

        #region IDataModelView Members

        public IList<string> FieldNamesToLoad {
            // "Id" is loaded but not inserted, leaving it to the database.
            get { return Fields.Concat( new[] { "Id" } ).ToList( ); }
        }

        public IList<string> Fields {
            get { return fields; }
        }

        public string TableName { get { return "GeneralCount"; } }
        public string SliceCriterion { get { return "Id = @Id"; } }
        public IList<object> ValuesToStoreOnInsert {
            // Same order as the fields array, so each value lands in its column.
            get { return new object[] { PrimaryId, SecondaryId, Timestamp, Count, ProfileId, DiskId, }; }
        }

        #endregion

        /// <summary>
        /// Matches on primary and secondary id only. For profile 10 and a KeyAbstractionType whose
        /// value is 2, the pair is (10, 2).
        /// </summary>
        public static string GetSliceCriteriaForCountItem( int id, int secondaryId ) {
                return SqlExpression.And(SqlExpression.Eq("PrimaryId", id),
                SqlExpression.Eq("SecondaryId", secondaryId));
        }

        public static GeneralCountItem GetCountItem( int id, int secondaryId ) {
            // Looks up the single row for the pair, using the criterion built above.
            return ModelHelper.FindOne<GeneralCountItem>(GetSliceCriteriaForCountItem( id, secondaryId ));
        }

        private static DatabaseInstance DbInstance { get { return ApplicationEnvironment.AggregatedDataDbInstance; } }
        private static ModelHelperInstance ModelHelper { get { return DbInstance.ModelHelper; } }
        private static SqlExpressionInstance SqlExpression { get { return DbInstance.SqlExpression; } }

        public static void CleanupCountByProfile( IDbTransaction dbTransaction, IProfile profile ) {
            // A null profile does nothing.
            if ( profile == null ) return;
            // delete records with this profile id

            var conditionClause = SqlExpression.Eq("ProfileId", profile.Id);
            ModelHelper.DeleteContentByCondition( dbTransaction, "GeneralCount", conditionClause );
        }

        public static void InsertCount( IDbTransaction dbTransaction, int diskId, int profileId, KeyAbstractionType kaType, int cnt ) {
            // Passes profileId as the master id too, so PrimaryId equals ProfileId for rows
            // written here. Its argument order differs from the six-argument overload, where
            // masterId comes before diskId.
            InsertCount( dbTransaction, profileId, diskId, profileId, kaType, cnt );
        }

        public static void InsertCount( IDbTransaction dbTransaction, int masterId, int diskId, int profileId, KeyAbstractionType kaType, int cnt ) {
            // masterId becomes PrimaryId and the enum becomes SecondaryId. ProfileId is stored
            // separately, so CleanupCountByProfile also removes rows whose primary id is something
            // else.
            GeneralCountItem item = new GeneralCountItem( masterId, ( int )kaType) {
                DiskId = diskId,
                Count = cnt,
                ProfileId = profileId,
                Timestamp = DateTime.UtcNow.Ticks
            };

            ModelHelper.InsertItems( dbTransaction, new[] { item } );
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public GeneralCountItem InitializeByReader(DbDataReader reader, object additionalArg)
        {
            return reader.ReadFields(this);
        }
    }
}
