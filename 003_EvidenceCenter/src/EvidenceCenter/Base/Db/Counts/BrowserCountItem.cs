using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace EvidenceCenter.Base.Db.Counts {

    /// <summary>
    /// Per-case browser artifact count; the artifact type is stored in the KeyAbstractionType
    /// column.
    /// </summary>
    public sealed class BrowserCountItem : IDbReaderConstructable<BrowserCountItem>, IDataModelView {

        private readonly string[] fields = new[]  {
            "CaseId",
            "DiskId",
            "ProfileId",
            "KeyAbstractionType",
            "Count",
            "Timestamp"
        };

        public BrowserCountItem( ) {
            
        }

        public BrowserCountItem( int profileId, BrowserArtifactType kat ) {
            ProfileId = profileId;
            BrowserArtifactType = kat;
            CaseId = ApplicationEnvironment.CurrentCaseId;
        }

        public int CaseId { get; set; }
        public int ProfileId { get; set; }
        public int DiskId { get; set; }
        public BrowserArtifactType BrowserArtifactType { get; set; }
        public int Count { get; set; }
        public long Timestamp { get; set; }

        public IList<string> FieldNamesToLoad {
            get { return Fields.Concat( new [] { "Id" } ).ToList( ); }
        }

        public IList<string> Fields {
            get { return fields; }
        }

        public int Id { get; set; }
        public string TableName { get { return "BrowserCount"; } }
        public string SliceCriterion { get { return "Id = @Id"; } }
        public IList<object> ValuesToStoreOnInsert {
            // The order must match the fields array: CaseId, DiskId, ProfileId, type, Count,
            // Timestamp.
            get { return new object[] { CaseId, DiskId, ProfileId, BrowserArtifactType, Count, Timestamp, }; }
        }

        private static DatabaseInstance DbInstance { get { return ApplicationEnvironment.AggregatedDataDbInstance; } }
        private static ModelHelperInstance ModelHelper { get { return DbInstance.ModelHelper; } }
        private static SqlExpressionInstance SqlExpression { get { return DbInstance.SqlExpression; } }

        /// <summary>
        /// A missing row reads as 0, which matches InsertCount never storing counts of zero or
        /// less.
        /// </summary>
        public static int GetCount( int profileId, BrowserArtifactType kat ) {
            var item = GetModelCountItem( profileId, kat );
            return item == null ? 0 : item.Count;
        }

        public static IEnumerable<BrowserCountItem> GetCounts( int profileId ) {
            return ModelHelper.FindAll<BrowserCountItem>( GetSliceCriteriaForCountItem( profileId ));
        }

        static BrowserCountItem GetModelCountItem( int profileId, BrowserArtifactType kat ) {
            return ModelHelper.FindOne<BrowserCountItem>(GetSliceCriteriaForCountItem( profileId, kat ));
        }

        public static string GetSliceCriteriaForCountItem(int profileId, BrowserArtifactType kat)
        {
            // Every lookup is also scoped to the current case, so identical profile ids in other
            // cases are not matched.
            return SqlExpression.And(
                    SqlExpression.And(
                        SqlExpression.Eq( "ProfileId", profileId ),
                        SqlExpression.Eq( "KeyAbstractionType", kat )),
                    SqlExpression.Eq( "CaseId", ApplicationEnvironment.CurrentCaseId ) );
        }

        public static string GetSliceCriteriaForCountItem( int profileId ) {
            return SqlExpression.And(
                SqlExpression.Eq( "ProfileId", profileId ),
                SqlExpression.Eq( "CaseId", ApplicationEnvironment.CurrentCaseId ));
        }

        public static void InsertCount( IDbTransaction dbTransaction, int diskId, int profileId, BrowserArtifactType kat, int count ) {
            // Zero and negative counts are not stored.
            if (count <= 0)   
                return;
            var item = new BrowserCountItem( profileId, kat ) {
                Count = count,
                DiskId = diskId,
                Timestamp = System.DateTime.UtcNow.Ticks
            };
            ModelHelper.InsertItems( dbTransaction, new[] { item } );
        }

        /// <summary>
        /// Removes every disk's rows for this profile within the current case.
        /// </summary>
        public static void CleanupCount(IDbTransaction dbTransaction, IProfile browserProfile)
        {
            // delete records with this case id and this profile id
            var conditionClause = SqlExpression.And(
                SqlExpression.Eq( "ProfileId", browserProfile.Id ), 
                SqlExpression.Eq( "CaseId", ApplicationEnvironment.CurrentCaseId) );

            ModelHelper.DeleteContentByCondition( dbTransaction, "BrowserCount", conditionClause );
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public BrowserCountItem InitializeByReader(DbDataReader reader, object additionalArg)
        {
            return reader.ReadFields(this);
        }
    }
}
