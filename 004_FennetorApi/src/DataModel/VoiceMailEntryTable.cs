/*
 * Reads rows from the VoiceMailEntry table and turns each into a ParsedObject tagged as a
 * voice-mail entry. A shared query template has its WHERE clause filled either with the current
 * profile id, for streaming in ProcessData, or with one row id, for FindParsedObject.
 * CreateVoiceMail maps the columns by name and uses the row's profile to choose the file type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using Fennetor.Api.Analyzers;

namespace Fennetor.Api.DataModel
{
    internal sealed class VoiceMailEntryTable : Table
    {
        #region Queries

        /// <summary>
        /// Two-step format: the clause keeps {0}, so the result still needs the profile id, e.g.
        /// ProfileId = 3.
        /// </summary>
        private static readonly string voiceMailQuery = string.Format(voiceMailCoreQuery, "ProfileId = {0}");

        /// <summary>
        /// No join here, so unqualified names such as Id and ProfileId refer to this table alone.
        /// </summary>
        private const string voiceMailCoreQuery = "SELECT * FROM VoiceMailEntry WHERE {0}";
        #endregion Queries

        public VoiceMailEntryTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get { return "VoiceMailEntry"; }
        }

        private static ParsedObject CreateVoiceMail(DbDataReader reader, Table table)
        {
            int profileId = reader.GetIntValue("ProfileId");
            // The profile found from the row's ProfileId supplies the DataTypeInfoId that selects
            // the analyzers for FileType.
            Profile profile = table.GetProfileById(profileId);

            ParsedObject parsedObject = new ParsedObject();

            parsedObject.FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId);
            parsedObject.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            parsedObject.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.VoiceMailEntry);
            parsedObject.AddProperty(Fields.ContainerId, profileId);
            parsedObject.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            // Only the contact id is stored on the object; the contact itself is not loaded here.
            parsedObject.AddProperty(Fields.VoiceMailInterlocutorContactId, reader.GetIntValue("ContactId"));
            parsedObject.AddProperty(Fields.VoiceMailDuration, reader.GetIntValue("Duration"));
            parsedObject.AddProperty(Fields.VoiceMailTimeUtc, reader.GetDateTimeUtcValue("TimeUtc"));
            parsedObject.AddProperty(Fields.VoiceMailAccount, reader.GetTypedValue<string>("Account"));
            parsedObject.AddProperty(Fields.VoiceMailFromUin, reader.GetTypedValue<string>("FromUin"));
            parsedObject.AddProperty(Fields.VoiceMailToUin, reader.GetTypedValue<string>("ToUin"));

            return parsedObject;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            switch (abstractTypeId)
            {
                case KeyAbstractionType.VoiceMailEntry:
                    // FirstOrDefault yields null when no entry has this id.
                    return GetObjects(string.Format(voiceMailCoreQuery, string.Format("Id = {0}", id)), r => CreateVoiceMail(r, this)).FirstOrDefault<ParsedObject>();
                default:
                    // Any abstraction type other than VoiceMailEntry gives null.
                    return null;
            }
        }

        public override IEnumerable<ParsedObject> ProcessData()
        {
            // Runs only on enumeration and yields nothing if no profile is current at that point.
            if (CurrentProfile != null)
                foreach (ParsedObject voiceMail in GetObjects(string.Format(voiceMailQuery, CurrentProfile.Id), r => CreateVoiceMail(r, this)))
                    yield return voiceMail;
        }
    }
}
