/*
 * Maps rows of the RegistryCount table. Each row holds, per case, profile, disk and registry
 * artifact id, item counts (direct and recursive) and artifact counts (direct and recursive).
 * InsertCount writes only the item counts, so the artifact-count columns stay 0 in rows it
 * creates. CleanupCount removes a profile's current-case rows, and GetCountItem sums the item
 * counts for one artifact id.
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
    using ProfileExpression = Func<IProfile, string>;

    public sealed class RegistryCountItem : IDbReaderConstructable<RegistryCountItem>, IDataModelView
    {
        #region Fields

        /// <summary>
        /// Order must match ValuesToStoreOnInsert position by position, including
        /// ArtifactCountRecursive before ArtifactCount.
        /// </summary>
        private readonly string[] fields = new [] {
            "CaseId",
			"ProfileId",
			"DiskId", 
			"RegistryArtifactId",
			"ItemsCount",
			"ItemsCountRecursive", 
			"ArtifactCountRecursive",
			"ArtifactCount",
			"Timestamp"
		};
		#endregion

		#region Properties
		public int CaseId { get; set; }

		public int ProfileId {get;set;}
		public int DiskId {get;set;}
		public int RegistryArtifactId {get;set;}
		public int ItemsCountRecursive {get;set;}
		public int ItemsCount {get;set;}

        public int ArtifactCountRecursive { get; set; }
        public int ArtifactCount { get; set; }

        public long Timestamp { get;set;}
		#endregion

		#region Factory Methods

		#endregion

		#region Interface<IDataModelView>
		public IList<string> FieldNamesToLoad
		{
			get
			{
				// Id is appended for loading only.
				return Fields.Concat(new []{"Id"}).ToList();
			}
		}

		public IList<string> Fields
		{
			get { return fields; }
		}

		public int Id { get; set; }

		public string TableName
		{
			get { return "RegistryCount"; }
		}

		public string SliceCriterion
		{
			get { return "Id = @Id"; }
		}

		public IList<object> ValuesToStoreOnInsert
		{
			get
			{
				// Each value sits at the same index as its column in fields.
				return new List<object> {
                    CaseId,
					ProfileId,
					DiskId,
					RegistryArtifactId,
					ItemsCount,
					ItemsCountRecursive,
					ArtifactCountRecursive,
					ArtifactCount,
					Timestamp
				};
			}
		}
		#endregion

		#region Common methods
        /// <summary>
        /// Returns (ItemsCount, ItemsCountRecursive) summed over the current case's rows for the
        /// artifact id; the ArtifactCount columns are not read. No rows give (0, 0).
        /// </summary>
        public static Tuple<int,int> GetCountItem(int regArtifactId)
		{
			// For example, rows (2, 5) and (1, 1) give (3, 6).
			int cnt = 0, cntRec  = 0; 
            var cntItems = ModelHelper.FindAll<RegistryCountItem>(SqlExpression.And(SqlExpression.Eq("RegistryArtifactId", regArtifactId), SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId)));
			foreach(var cntItem in cntItems)
            {
				cnt += cntItem.ItemsCount;
				cntRec += cntItem.ItemsCountRecursive;
			}
			return new Tuple<int,int>(cnt, cntRec);
		}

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

		/// <summary>
		/// A null profile does nothing. The delete runs inside the caller's transaction.
		/// </summary>
		public static void CleanupCount(IDbTransaction dbTransaction, IProfile profile)
		{
			if (profile == null)
				return;
			var cond = SqlExpression.And(SqlExpression.Eq("ProfileId", profile.Id),SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId));

            ModelHelper.DeleteContentByCondition(dbTransaction, "RegistryCount", cond);
		}

		/// <summary>
		/// ArtifactCount and ArtifactCountRecursive are not set and are stored as 0. Each call adds
		/// a new row.
		/// </summary>
		public static void InsertCount(IDbTransaction dbTransaction, int diskId, int profileId, int registryArtId, int cnt, int cntRec)
		{
			var itm = new RegistryCountItem {
                CaseId = ApplicationEnvironment.CurrentCaseId,
				ItemsCount = cnt,
				ItemsCountRecursive = cntRec,
				ProfileId = profileId, 
				DiskId = diskId,
				RegistryArtifactId = registryArtId,
				Timestamp = DateTime.UtcNow.Ticks
			};
            ModelHelper.InsertItems(dbTransaction, new[] { itm });
		}
		#endregion

		/// <summary>
		/// Fills the fields of this item from the current row.
		/// </summary>
		public RegistryCountItem InitializeByReader(DbDataReader reader, object additionalArg)
		{
			// ReadFields fills the properties and its result is returned as the item.
			return reader.ReadFields(this);
		}
	}
}
