/*
 * Maps CallEntry rows to ParsedObject entries, one per call. A static row factory serves both the
 * per-profile listing in ProcessData and the single-row lookup in FindParsedObject.
 */
using System.Data.Common;
using System.Linq;
using Fennetor.Core.Enumeration;
using EvidenceCenter.Base.Db;
using System;

namespace Fennetor.Api.DataModel
{
    internal sealed class CallEntryTable : Table
    {
        private const string itemCoreQuery = "SELECT * FROM CallEntry WHERE {0}";
        /// <summary>
        /// Two-stage template: profile 12 gives "SELECT * FROM CallEntry WHERE ProfileId = 12".
        /// </summary>
        private static readonly string itemQuery = string.Format(itemCoreQuery, "ProfileId = {0}");
        private static readonly string itemByIdQuery = string.Format(itemCoreQuery, "Id = {0}");

        /// <summary>
        /// Static because it captures no state. The table is passed in to look up the profile that
        /// supplies FileType.
        /// </summary>
        private static readonly Func<DbDataReader, Table, ParsedObject> objCreator =
            (reader, table) =>
                {
                    int profileId = reader.GetIntValue("ProfileId");
                    var profile = table.GetProfileById(profileId);


                    var entries = new ParsedObject { FileType = profile.DataTypeInfoId.GetAnalyzersById() };

                    entries.AddProperty(Fields.Id, reader.GetIntValue("Id"));
                    entries.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.CallEntry);
                    entries.AddProperty(Fields.ContainerId, profileId);
                    entries.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
                    entries.AddProperty(Fields.CallDuration, reader.GetIntValue("Duration"));
                    // Call time is read as UTC only; unlike cache and calendar rows, no local-time
                    // column is read.
                    entries.AddProperty(Fields.ConversationUtcTime, reader.GetDateTimeUtcValue("TimeUtc"));
                    entries.AddProperty(Fields.ConversationFromUin, reader.GetTypedValue<string>("FromUin"));
                    entries.AddProperty(Fields.ConversationToUin, reader.GetTypedValue<string>("ToUin"));
                    return entries;
                };

        public CallEntryTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get { return "CallEntry"; }
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Only the CallEntry abstract type is looked up; any other type returns null without a
            // query.
            if (abstractTypeId == KeyAbstractionType.CallEntry)
            {
                // Returns the first matching row, or null when the id has no row.
                return GetObjects(string.Format(itemByIdQuery, id), r => objCreator(r, this)).FirstOrDefault();
            }

            return null;
        }

        public override System.Collections.Generic.IEnumerable<ParsedObject> ProcessData()
        {
            // Runs on first enumeration, so with no current profile the sequence is empty.
            if (CurrentProfile == null) yield break;

            foreach (var callEntry in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => objCreator(r, this)))
            {
                yield return callEntry;
            }

        }

       
    }
}
