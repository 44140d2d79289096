/*
 * Reads rows of the NotificationArtifact table and turns each into a ParsedObject tagged as a
 * notification. ProcessData streams the rows of CurrentProfile and FindParsedObject fetches one
 * row by Id. Both go through CreateNotification, which resolves the row's profile to pick
 * analyzers and then copies the notification columns.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class NotificationArtifactTable : Table
    {
        #region Auxiliary classes

        /// <summary>
        /// Takes a whole condition, which FindParsedObject fills with "Id = N".
        /// </summary>
        private const string itemCoreQuery = "SELECT * FROM NotificationArtifact WHERE {0}";
        #endregion

        public NotificationArtifactTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }
        public override string TableName
        {
            get
            {
                return "NotificationArtifact";
            }
        }

        /// <summary>
        /// Formatted once to "SELECT * FROM NotificationArtifact WHERE ProfileId = {0}", leaving
        /// {0} for the profile id; profile 7 gives "... WHERE ProfileId = 7".
        /// </summary>
        private static readonly string itemQuery = string.Format("SELECT * FROM NotificationArtifact WHERE {0}", "ProfileId = {0}");



        /// <summary>
        /// ContainerId holds the owning profile id, and both date columns and the picture paths are
        /// kept as raw strings.
        /// </summary>
        private static ParsedObject CreateNotification(DbDataReader reader, Table table)
        {
            int profileId = reader.GetIntValue("ProfileId");
            Profile profile = table.GetProfileById(profileId);

            var obj = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };

            obj.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            obj.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.Notification);
            obj.AddProperty(Fields.ContainerId, profileId);

            obj.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

            obj.AddProperty(Fields.NotificationLaunchArgument, reader.GetTypedValue<string>("LaunchArgument"));
            obj.AddProperty(Fields.NotificationTag, reader.GetTypedValue<string>("Tag"));
            obj.AddProperty(Fields.NotificationText, reader.GetTypedValue<string>("Text"));

            obj.AddProperty(Fields.NotificationPathToPictures, reader.GetTypedValue<string>("PathsToPictures"));

            obj.AddProperty(Fields.NotificationDate, reader.GetTypedValue<string>("DateUtc"));
            obj.AddProperty(Fields.NotificationExpireDate, reader.GetTypedValue<string>("ExpireDateUtc"));

            return obj;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Other abstraction types return null without a query; otherwise FirstOrDefault yields
            // null when no row has that Id.
            if (abstractTypeId != KeyAbstractionType.Notification)
                return null;

            var query = string.Format(itemCoreQuery, string.Format("Id = {0}", id));
            var obj = GetObjects(query, r => CreateNotification(r, this)).FirstOrDefault();
            return obj;
        }

        public override IEnumerable<ParsedObject> ProcessData()
        {
            // Because ProcessData is an iterator, this check runs on the first enumeration step
            // rather than at the call, and with no profile the sequence is empty.
            if (CurrentProfile == null)
                yield break;

            foreach (var r in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => CreateNotification(r, this)))
            {
                yield return r;
            }
        }

    }
}
