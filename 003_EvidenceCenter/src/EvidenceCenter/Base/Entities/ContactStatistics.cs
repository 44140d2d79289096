/*
 * Holds one per-contact summary row (total connection count, first and last connection time,
 * profile and disk) and maps it to the ContactStatistics table through IDataModelView. An insert
 * pairs Fields with ValuesToStoreOnInsert by position. A load uses FieldNamesToLoad, which adds
 * Id, and InitializeByReader fills this instance from the current reader row. Cleanup removes all
 * rows of a profile within the caller's transaction.
 */
namespace EvidenceCenter.Base.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    using EvidenceCenter.Base.Db;

    /// <summary>
    /// Summary statistics per Contact (all recipient sources).
    /// </summary>
    public sealed class ContactStatistics : IDbReaderConstructable<ContactStatistics>, IDataModelView
    {
        public int ContactId
        {
            get; set;
        }

        public int ConnectionsToAllCount
        {
            get; set;
        }

        public DateTime ConnectionsToAllStartTime
        {
            get; set;
        }

        public DateTime ConnectionsToAllEndTime
        {
            get; set;
        }

        public int ProfileId
        {
            get; set;
        }

        public int DiskId
        {
            get; set;
        }

        /// <summary>
        /// Leaves every property at its default (zero for ids and the count, DateTime.MinValue for
        /// both times) until the setters or InitializeByReader fill them.
        /// </summary>
        public ContactStatistics()
        {
        }

        public ContactStatistics(int contactId, int connectionsToAllCount,
            DateTime connectionsToAllStartTime, DateTime connectionsToAllEndTime, int profileId, int diskId)
        {
            this.ContactId = contactId;
            this.ConnectionsToAllCount = connectionsToAllCount;
            this.ConnectionsToAllStartTime = connectionsToAllStartTime;
            this.ConnectionsToAllEndTime = connectionsToAllEndTime;
            this.ProfileId = profileId;
            this.DiskId = diskId;
        }

        #region IDataModelView Members
        public int Id
        {
            get; set;
        }

        public IList<string> FieldNamesToLoad
        {
            get
            {
                // Id is read back on load, but it is not in Fields, so it is never written on
                // insert.
                return this.Fields.Concat(new[] { "Id" }).ToList();
            }
        }

        /// <summary>
        /// These six column names must match the six values of ValuesToStoreOnInsert one for one,
        /// in the same order.
        /// </summary>
        private readonly string[] fields = new[] { "ContactId", "ConnectionsToAllCount",
            "ConnectionsToAllStartTime", "ConnectionsToAllEndTime", "ProfileId", "DiskId" };

        public IList<string> Fields
        {
            get
            {
                return this.fields;
            }
        }

        public string TableName
        {
            get
            {
                return "ContactStatistics";
            }
        }

        public string SliceCriterion
        {
            get
            {
                return "Id = @Id";
            }
        }

        public IList<object> ValuesToStoreOnInsert
        {
            get
            {
                return new object[] { this.ContactId, this.ConnectionsToAllCount,
                    this.ConnectionsToAllStartTime, this.ConnectionsToAllEndTime, this.ProfileId, this.DiskId };
            }
        }
        #endregion

        public static void Cleanup(IDbTransaction dbTransaction, IProfile profile)
        {
            // Deletes by ProfileId only, so the rows of every disk of that profile are removed as
            // part of the given transaction.
            ApplicationEnvironment.AggregatedDataDbInstance
                .ModelHelper.DeleteRelatedContent(dbTransaction, "ContactStatistics", "ProfileId", new[] { profile });
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public ContactStatistics InitializeByReader(DbDataReader reader, object additionalArg)
        {
            // ReadFields works on this instance. The additional argument is not used.
            return reader.ReadFields(this);
        }
    }
}
