/*
 * Maps rows of the MetadataFilterCount table. Each row counts items per case, disk and profile for
 * one metadata field/value pair, with optional contact, mail folder, file type and artifact type
 * ids. Timeline action counts use the field name "ActionType", with the action number as text. The
 * three cleanup methods delete different parts of a profile's current-case rows: every row, every
 * row except "FileType" rows, or only the timeline rows. The last of these takes no transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System;
using EvidenceCenter.Base.ArtifactPathes;
namespace EvidenceCenter.Base.Db.Counts
{
	using ModelExpression = Func<SqlExpressionInstance, string>;
	using ProfileExpression = Func<IProfile, string>;

	public sealed class MetadataFilterCount : IDbReaderConstructable<MetadataFilterCount>, IDataModelView
	{
		#region Fields
		/// <summary>
		/// Order must match ValuesToStoreOnInsert position by position.
		/// </summary>
		private readonly string[] fields = new [] {
            "CaseId",
			"DiskId",
			"ProfileId", 
			"ContactId",
			"MailFolderId",
			"Count",
            "Timestamp",
			"MetadataValue",
			"MetadataDbField",
			"FileTypeId",
			"ArtifactTypeId",
		};
		#endregion

		#region Properties
        public int CaseId { get; set; }

		public int DiskId {get;set;}
		public int ProfileId {get;set;}
		public int ContactId {get;set;}
		public int MailFolderId {get;set;}
		public int FileTypeId {get;set;}
		public string MetadataDbField {get;set;}
		public long Timestamp { get;set;}
		public int ArtifactTypeId {get;set;}
		public string MetadataValue { get; set; }
		public int Count { get;set;}

		#endregion

		#region Factory Methods
		public MetadataFilterCount()
		{ }
        /// <summary>
        /// CaseId comes from the current case. Count, Timestamp, ContactId, MailFolderId and
        /// ArtifactTypeId keep their defaults (0) unless set afterwards.
        /// </summary>
        public MetadataFilterCount(int diskId, int profileId, int fileType, string dbField, string metaValue)
		{
			DiskId = diskId;
            ProfileId = profileId;
            FileTypeId = fileType;
            CaseId = ApplicationEnvironment.CurrentCaseId;
            MetadataDbField = dbField;
            MetadataValue = metaValue;
		}
		#endregion

		#region Interface<IDataModelView>
		public IList<string> FieldNamesToLoad
		{
			get
			{
				// Id is added for loading only and is not part of the insert values.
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
			get { return "MetadataFilterCount"; }
		}

		public string SliceCriterion
		{
			get { return "Id = @Id"; }
		}

		public IList<object> ValuesToStoreOnInsert
		{
			get
			{
				// Each index lines up with the same index in fields.
				return new object[] {
					CaseId,
					DiskId,
					ProfileId,
					ContactId,
					MailFolderId,
					Count,
					Timestamp,
					MetadataValue,
					MetadataDbField,
					FileTypeId,
					ArtifactTypeId
                };
			}
		}
		#endregion
		
		#region Common Methods
		private static DatabaseInstance DbInstance
		{
			get { return ApplicationEnvironment.AggregatedDataDbInstance; }
		}

	    /// <summary>
	    /// Unlike DbInstance, this is public. It reads
	    /// ApplicationEnvironment.AggregatedDataDbInstance directly rather than through DbInstance.
	    /// </summary>
	    public static ModelHelperInstance ModelHelper
		{
			get { return ApplicationEnvironment.AggregatedDataDbInstance.ModelHelper; }
		}

		private static SqlExpressionInstance SqlExpression
		{
			get { return DbInstance.SqlExpression; }
		}

		/// <summary>
		/// Removes every row of the profile in the current case, including "FileType" and
		/// "ActionType" rows.
		/// </summary>
		public static void CleanupCount(IDbTransaction transaction, IProfile profile)
		{
			if (profile == null)
				return;
			var cond = SqlExpression.
					And(  
					 SqlExpression.Eq("ProfileId", profile.Id),SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId)
					);

            ModelHelper.DeleteContentByCondition(transaction, "MetadataFilterCount", cond);
		}

    /// <summary>
    /// Same as CleanupCount, but rows whose MetadataDbField equals "FileType" are kept.
    /// </summary>
    public static void CleanupExceptFileCount(IDbTransaction transaction, IProfile profile)
    {
      if (profile == null)
        return;
      var cond = SqlExpression.
          And(
           SqlExpression.And(SqlExpression.Eq("ProfileId", profile.Id), SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId)),SqlExpression.Not(SqlExpression.Eq("MetadataDbField", "FileType"))
          );

      ModelHelper.DeleteContentByCondition(transaction, "MetadataFilterCount", cond);
    }

		/// <summary>
		/// The action type is stored as its decimal text, so 3 becomes "3". ContactId,
		/// MailFolderId, FileTypeId and ArtifactTypeId stay 0.
		/// </summary>
		public static void CreateTimelineCounts(IDbTransaction dbTransaction, int actionType, int diskId, int profileId, int count)
		{
			var itm = new MetadataFilterCount {
				CaseId = ApplicationEnvironment.CurrentCaseId,
				ProfileId = profileId,
				DiskId = diskId,
				MetadataDbField = TimelineActionTypeCountFieldName,
				MetadataValue = actionType.ToString(),
				Count = count,
					Timestamp = DateTime.UtcNow.Ticks
			};
			ModelHelper.InsertItems(dbTransaction, new []{itm});
		}
        /// <summary>
        /// Deletes only the profile's "ActionType" rows in the current case. The delete call gets
        /// no transaction.
        /// </summary>
        public static void CleanupTimelineCount(IProfile profile)
        {
            if (profile == null)
                return;
            var cond = SqlExpression.And
		    (
                SqlExpression.And(SqlExpression.Eq("ProfileId", profile.Id), SqlExpression.Eq("CaseId", ApplicationEnvironment.CurrentCaseId)),SqlExpression.Eq("MetadataDbField", TimelineActionTypeCountFieldName)
            );
            ModelHelper.DeleteContentByCondition("MetadataFilterCount", cond);
        }
		#endregion

        #region Metadata Count Fields
        /// <summary>
        /// Both CreateTimelineCounts and CleanupTimelineCount use this value. Rows written under
        /// another value would not be matched by the cleanup.
        /// </summary>
        public const string TimelineActionTypeCountFieldName = "ActionType";
		#endregion

		/// <summary>
		/// Fills the fields of this item from the current row.
		/// </summary>
		public MetadataFilterCount InitializeByReader(DbDataReader reader, object additionalArg)
		{
			// ReadFields fills the properties and its result is returned as the item.
			return reader.ReadFields(this);
		}
	}
}
