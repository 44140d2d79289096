using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    /// <summary>
    /// Represents form values table
    /// </summary>
    internal sealed class FormValueTable : Table
    {
        /// <summary>
        /// Simple query from table
        /// </summary>
        private const string itemCoreQuery = @"SELECT * FROM FormValue WHERE {0}";

        /// <summary>
        /// Query to get form values by profile id
        /// </summary>
        private static readonly string itemQuery
            = string.Format(itemCoreQuery, "ProfileId = {0}");

        /// <summary>
        /// Creator for parsed object from reader's data
        /// </summary>
        private static ParsedObject CreateFormValue(DbDataReader reader, Table table)
        {
            // get profile to analyze type
            var profileId = reader.GetIntValue("ProfileId");
            // The owning profile is resolved per row to choose the analyzers assigned as FileType.
            var profile = table.GetProfileById(profileId);

            var po = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };
            po.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            po.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.FormValue);
            // ProfileId is read a second time here; it is the same value used for the profile
            // lookup above.
            po.AddProperty(Fields.ContainerId, reader.GetIntValue("ProfileId"));
            po.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            po.AddProperty(Fields.FormFieldName, reader.GetTypedValue<string>("FieldName"));
            po.AddProperty(Fields.FormFieldValue, reader.GetTypedValue<string>("FieldValue"));
            po.AddProperty(Fields.FormFieldCreationTimeUtc, reader.GetDateTimeUtcValue("CreationTimeUtc"));
            po.AddProperty(Fields.FormFieldLastAccessTimeUtc, reader.GetDateTimeUtcValue("LastAccessTimeUtc"));
            // AccessCount is added only when positive, so a zero or negative count leaves the
            // property absent rather than set to zero.
            var sqliteValue = reader.GetIntValue("AccessCount");
            if (sqliteValue > 0)
                po.AddProperty(Fields.FormFieldAccessCount, sqliteValue);
            return po;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FormValueTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        /// <summary>
        /// Table name
        /// </summary>
        public override string TableName
        {
            get { return "FormValue"; }
        }

        /// <summary>
        /// Find form value by id and type id
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Only the FormValue type is served, and lookup by id ignores the current profile;
            // other types return null.
            if (abstractTypeId == KeyAbstractionType.FormValue)
                return GetObjects(string.Format(itemCoreQuery, string.Format("Id = {0}", id)), r => CreateFormValue(r, this)).
                    FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Process form values in table
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            // No rows are produced while no profile is selected; as an iterator, this runs on
            // first enumeration.
            if (CurrentProfile == null)
                yield break;

            // Only form entries saved under the current profile are listed.
            foreach (var po in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => CreateFormValue(r, this)))
                yield return po;
        }
    }
}
