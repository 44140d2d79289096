/*
 * Holds one aggregated row of contact-to-contact connection statistics (source and target contact,
 * connection type, count, first and last time, profile and disk) and maps it to the
 * ContactConnectionStatistics table through IDataModelView. An insert pairs Fields with
 * ValuesToStoreOnInsert by position. A load reads FieldNamesToLoad, which adds Id, and
 * InitializeByReader fills this instance from the current reader row. Connections passed to
 * AddConnection are only collected in the NotStoredConnections list, which is not part of Fields
 * and so is not written with this row. Cleanup deletes every row of a profile in the
 * aggregated-data database within the caller's transaction.
 */
namespace EvidenceCenter.Base.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    using EvidenceCenter.Base.Db;

    public sealed class ContactConnectionStatistics : IDbReaderConstructable<ContactConnectionStatistics>, IDataModelView
    {
        /// <summary>
        /// Both constructors set DataType to Realtionship, because the full constructor chains to
        /// this one.
        /// </summary>
        public ContactConnectionStatistics()
        {
            this.DataType = KeyAbstractionType.Realtionship;
        }

        public ContactConnectionStatistics(int contactFromId, int contactToId, ContactConnectionType connectionType,
            int connectionsCount, DateTime connectionsStartTime, DateTime connectionsEndTime, int profileId, int diskId)
            : this()
        {
            this.ContactFromId = contactFromId;
            this.ContactToId = contactToId;
            this.ConnectionType = connectionType;
            this.ConnectionsCount = connectionsCount;
            this.ConnectionsStartTime = connectionsStartTime;
            this.ConnectionsEndTime = connectionsEndTime;
            this.ProfileId = profileId;
            this.DiskId = diskId;
        }

        public int ContactFromId
        {
            get; set;
        }

        public int ContactToId
        {
            get; set;
        }

        public ContactConnectionType ConnectionType
        {
            get; set;
        }

        public int ConnectionsCount
        {
            get; set;
        }

        public DateTime ConnectionsStartTime
        {
            get; set;
        }

        public DateTime ConnectionsEndTime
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

        public void AddConnection(IContactConnection contactConnection)
        {
            this.NotStoredConnections.Add(contactConnection);
        }

        public KeyAbstractionType DataType
        {
            get; set;
        }

        /// <summary>
        /// A public mutable field rather than a property. It is not listed in Fields, so its
        /// contents never reach the table through ValuesToStoreOnInsert.
        /// </summary>
        public IList<IContactConnection> NotStoredConnections = new List<IContactConnection>();

        #region IDataModelView Members
        public int Id
        {
            get; set;
        }

        public IList<string> FieldNamesToLoad
        {
            get
            {
                // Id is appended after the eight insert columns, so a load reads nine columns
                // while an insert writes eight. Id is never part of an insert.
                return this.Fields.Concat(new[] { "Id" }).ToList();
            }
        }

        /// <summary>
        /// This order must match ValuesToStoreOnInsert position by position, since the two lists
        /// pair column names with values.
        /// </summary>
        private readonly string[] fields = new[] { "ContactFromId", "ContactToId", "ConnectionType", "ConnectionsCount",
            "ConnectionsStartTime", "ConnectionsEndTime", "ProfileId", "DiskId" };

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
                return "ContactConnectionStatistics";
            }
        }

        public string SliceCriterion
        {
            get
            {
                // Combined with an Id parameter, this selects a single row.
                return "Id = @Id";
            }
        }

        public IList<object> ValuesToStoreOnInsert
        {
            get
            {
                // ConnectionType is passed as the enum value itself, in the slot that matches the
                // third field name.
                return new object[] { this.ContactFromId, this.ContactToId, this.ConnectionType, this.ConnectionsCount,
                    this.ConnectionsStartTime, this.ConnectionsEndTime, this.ProfileId, this.DiskId };
            }
        }
        #endregion

        public static void Cleanup(IDbTransaction dbTransaction, IProfile profile)
        {
            // Deletes by ProfileId only, so the rows of every disk of that profile go together.
            // The delete runs inside the given transaction.
            ApplicationEnvironment.AggregatedDataDbInstance
                .ModelHelper.DeleteRelatedContent(dbTransaction, "ContactConnectionStatistics", "ProfileId", new[] { profile });
        }

        /// <summary>
        /// Fills the fields of this item from the current row.
        /// </summary>
        public ContactConnectionStatistics InitializeByReader(DbDataReader reader, object additionalArg)
        {
            // Delegates to ReadFields with this instance. The additional argument is not used.
            return reader.ReadFields(this);
        }
    }
}
