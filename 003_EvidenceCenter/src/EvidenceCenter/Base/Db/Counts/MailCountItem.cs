/*
 * Maps one row of the MailCount table in the aggregated-data database. Each row holds, for a case,
 * profile, disk and mail folder, a direct count and a recursive count. The static helpers insert
 * one row per call, delete a profile's rows in the current case, and sum a folder's rows. The
 * column is named "Count" while the property is MailCount, so InitializeByReader sets that value
 * by hand.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using EvidenceCenter.Base.ArtifactPathes;
using System.Linq;
using System;
namespace EvidenceCenter.Base.Db.Counts
{
	using ModelExpression = Func<SqlExpressionInstance, string>;
	using ProfileExpression = Func<IProfile, string>;

	public sealed class MailCountItem : IDbReaderConstructable<MailCountItem>, IDataModelView
	{
		#region Fields

		/// <summary>
		/// Column order must match ValuesToStoreOnInsert position by position, or values land in
		/// the wrong columns.
		/// </summary>
		private readonly string[] fields = new [] {
            "CaseId",
			"ProfileId", 
			"DiskId", 
			"MailFolderId", 
			"Count", 
			"MailCountRecursive",
            "Timestamp"
		};
		#endregion

		#region Properties
		public int CaseId { get; set; }

		public int ProfileId {get;set;}
		public int DiskId {get;set;}
		public int MailFolderId {get;set;}
		public int MailCountRecursive {get;set;}
		public int MailCount {get;set;}
		public long Timestamp { get;set;}

		#endregion

		#region Factory Methods

		#endregion

		#region Interface<IDataModelView>
		public IList<string> FieldNamesToLoad
		{
			get
			{
				// Id is appended only for loading, so loaded items carry the key that
				// SliceCriterion's @Id refers to; it is never inserted.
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
			get { return "MailCount"; }
		}

		public string SliceCriterion
		{
			get { return "Id = @Id"; }
		}

		public IList<object> ValuesToStoreOnInsert
		{
			get
			{
				// The position of each value pairs it with the column at the same index in fields;
				// MailCount goes into "Count".
				return new List<object> {
                    CaseId,
					ProfileId,
					DiskId,
					MailFolderId,
					MailCount,
					MailCountRecursive,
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

	    /// <summary>
	    /// Returns (sum of MailCount, sum of MailCountRecursive). For example, rows (3, 10) and (2,
	    /// 5) give (5, 15). No rows give (0, 0).
	    /// </summary>
	    public static Tuple<int, int> GetCountItem(int mailFolderId)
		{
            var countNotRecursive = 0;
            var countRec = 0;
            // Like the cleanup, this lookup is limited to the current case, so only rows from
            // the current case with this folder id are summed.
            var items = ModelHelper.FindAll<MailCountItem>(SqlExpression.And(SqlExpression.Eq("MailFolderId", mailFolderId), SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId)), null);
		    foreach(MailCountItem cntItem in items)
            {
                countNotRecursive += cntItem.MailCount;
                countRec += cntItem.MailCountRecursive;
		    }
            return new Tuple<int, int>(countNotRecursive, countRec);
		}

	    /// <summary>
	    /// A null profile does nothing. The delete runs inside the caller's transaction.
	    /// </summary>
	    public static void CleanupCount(IDbTransaction dbTransaction, IProfile profile)
		{
			if (profile == null)
				return;
			var cond = SqlExpression.And(SqlExpression.Eq("ProfileId", profile.Id),SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId));

			ModelHelper.DeleteContentByCondition(dbTransaction, "MailCount", cond);
		}

        /// <summary>
        /// Each call adds a new row and replaces nothing. Two inserts for the same folder are both
        /// counted by GetCountItem. Timestamp is the UTC tick count at insert.
        /// </summary>
        public static void InsertCount(IDbTransaction dbTransaction, int diskId, int profileId, int mailFolderId, int mailCount, int mailCountRec)
		{
			var itm = new MailCountItem {
			    CaseId = ApplicationEnvironment.CurrentCaseId,
				DiskId = diskId,
				ProfileId = profileId, 
				MailFolderId = mailFolderId,
                MailCount = mailCount,
				MailCountRecursive = mailCountRec,
				Timestamp = DateTime.UtcNow.Ticks
			};
			ModelHelper.InsertItems(dbTransaction, new []{itm});
		}
		#endregion

		/// <summary>
		/// Fills the fields of this item from the current row; the "Count" column goes to MailCount.
		/// </summary>
		public MailCountItem InitializeByReader(DbDataReader reader, object additionalArg)
		{
			reader.ReadFields(this);
			// This runs after ReadFields, so it sets MailCount from the "Count" column whatever
			// ReadFields did with it.
			MailCount = reader.GetIntValue("Count");
			return this;
		}
	}
}
