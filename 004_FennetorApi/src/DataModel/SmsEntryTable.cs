/*
 * Reads rows of the SmsEntry table and turns each into a ParsedObject tagged as SMS, filling the
 * shared conversation fields. ProcessData yields every row of CurrentProfile and FindParsedObject
 * fetches one row by Id. Both rely on CreateSms, which resolves the row's profile for analyzers
 * before copying the message columns.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class SmsEntryTable : Table
    {
        #region Auxiliary classes
        /// <summary>
        /// Receives a whole condition, which FindParsedObject supplies as "Id = N".
        /// </summary>
        private const string smsCoreQuery = "SELECT * FROM SmsEntry WHERE {0}";
        #endregion

        public SmsEntryTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }
        public override string TableName
        {
            get
            {
                return "SmsEntry";
            }
        }

        /// <summary>
        /// Becomes "SELECT * FROM SmsEntry WHERE ProfileId = {0}" at type load, with {0} left for
        /// the profile id.
        /// </summary>
        private static readonly string smsQuery = string.Format("SELECT * FROM SmsEntry WHERE {0}", "ProfileId = {0}");




        /// <summary>
        /// TimeUtc is read through GetDateTimeUtcValue and IsSent as a bool, while the other
        /// columns are kept as strings and ContainerId is set to the owning profile id.
        /// </summary>
        private static ParsedObject CreateSms(DbDataReader reader, Table table)
        {
            int profileId = reader.GetIntValue("ProfileId");
            Profile profile = table.GetProfileById(profileId);

            var obj = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };

            obj.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            obj.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.SMS);
            obj.AddProperty(Fields.ContainerId, profileId);

            obj.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

            obj.AddProperty(Fields.ConversationInterlocutorContactId, reader.GetTypedValue<string>("ContactId"));
            obj.AddProperty(Fields.ConversationText, reader.GetTypedValue<string>("Text"));
            obj.AddProperty(Fields.ConversationUtcTime, reader.GetDateTimeUtcValue("TimeUtc"));
            obj.AddProperty(Fields.ConversationSent, reader.GetTypedValue<bool>("IsSent"));

            obj.AddProperty(Fields.SmsAccount, reader.GetTypedValue<string>("Account"));
            obj.AddProperty(Fields.ConversationFromUin, reader.GetTypedValue<string>("FromUin"));
            obj.AddProperty(Fields.ConversationToUin, reader.GetTypedValue<string>("ToUin"));

            return obj;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Non-SMS types return null at once; otherwise FirstOrDefault yields null when no row
            // has the Id.
            if (abstractTypeId != KeyAbstractionType.SMS)
                return null;

            var query = string.Format(smsCoreQuery, string.Format("Id = {0}", id));
            var obj = GetObjects(query, r => CreateSms(r, this)).FirstOrDefault();
            return obj;
        }

        public override IEnumerable<ParsedObject> ProcessData()
        {
            // Runs on the first enumeration step rather than at the call, so having no profile
            // gives an empty sequence.
            if (CurrentProfile == null)
                yield break;

            foreach (var r in GetObjects(string.Format(smsQuery, CurrentProfile.Id), r => CreateSms(r, this)))
            {
                yield return r;
            }
        }
    }
}
