/*
 * Reads rows of the InstalledApplication table into ParsedObject instances holding the row id,
 * profile id, artifact path, install time, name, title, account and version. Both lookups build a
 * SQL WHERE clause and pass it to the base Table's GetObjects, with CreateInstalledApp mapping
 * each row. They differ only in the filter: one matches a single row id, the other returns every
 * row of the current profile.
 */
namespace Fennetor.Api.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using EvidenceCenter.Base.Db;

    internal sealed class InstalledApplicationTable : Table
    {
        private const string itemCoreQuery = "SELECT * FROM InstalledApplication WHERE {0}";
        /// <summary>
        /// The WHERE slot is filled with "ProfileId = {0}", which leaves a second placeholder for
        /// the profile id; for example, profile 7 gives "SELECT * FROM InstalledApplication WHERE
        /// ProfileId = 7".
        /// </summary>
        private static readonly string itemQuery = string.Format("SELECT * FROM InstalledApplication WHERE {0}", "ProfileId = {0}");

        public InstalledApplicationTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get { return "InstalledApplication"; }
        }

        private static ParsedObject CreateInstalledApp(DbDataReader reader, Table table)
        {
            var profileId = reader.GetIntValue("ProfileId");
            // The profile is looked up for each row so that the object's FileType comes from that
            // profile's DataTypeInfoId.
            var profile = table.GetProfileById(profileId);

            var obj = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };
            obj.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            obj.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.InstalledApplication);
            obj.AddProperty(Fields.ContainerId, profileId);
            obj.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            obj.AddProperty(Fields.AppInstallationTime, reader.GetDateTimeUtcValue("TimeUtc"));
            obj.AddProperty(Fields.AppName, reader.GetTypedValue<string>("Name"));
            obj.AddProperty(Fields.AppTitle, reader.GetTypedValue<string>("Title"));
            obj.AddProperty(Fields.AppAccount, reader.GetTypedValue<string>("Account"));
            obj.AddProperty(Fields.AppVersion, reader.GetTypedValue<string>("Version"));

            return obj;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Any other abstraction type returns null.
            if (abstractTypeId == KeyAbstractionType.InstalledApplication)
            {
                return
                    GetObjects(string.Format(itemCoreQuery, string.Format("ID = {0}", id)), r => CreateInstalledApp(r, this))
                        .FirstOrDefault();
            }

            return null;
        }

        public override IEnumerable<ParsedObject> ProcessData()
        {
            // Without a current profile there is no id to filter on, so the sequence is empty.
            if (CurrentProfile == null)
                yield break;

            foreach (var value in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => CreateInstalledApp(r, this)))
            {
                yield return value;
            }
        }
    }
}
