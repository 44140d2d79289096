/*
 * Maps CalendarEvent rows to ParsedObject entries. ProcessData streams the current profile's
 * events and FindParsedObject fetches one by Id, each running a query built from a shared template
 * through the objCreator factory.
 */
using System;
using System.Data.Common;
using System.Linq;
using Fennetor.Core.Enumeration;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    

    internal sealed class CalendarEventTable : Table
    {
        private const string itemCoreQuery = "SELECT * FROM CalendarEvent WHERE {0}";
        /// <summary>
        /// Built once as "SELECT * FROM CalendarEvent WHERE ProfileId = {0}", and the surviving {0}
        /// is filled on each call.
        /// </summary>
        private static readonly string itemQuery = string.Format(itemCoreQuery, "ProfileId = {0}");
        private static readonly string itemByIdQuery = string.Format(itemCoreQuery, "Id = {0}");


        /// <summary>
        /// Factory for one reader row. It takes the table as an argument so it can look up the
        /// row's profile, whose data type sets FileType.
        /// </summary>
        private Func<DbDataReader, Table, ParsedObject> objCreator = (reader, table) =>
        {
            int profileId = reader.GetIntValue("ProfileId");
            var profile = table.GetProfileById(profileId);

            var entries = new ParsedObject { FileType = profile.DataTypeInfoId.GetAnalyzersById() };
            entries.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            entries.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.CalendarEvent);
            entries.AddProperty(Fields.ContainerId, profileId);
            entries.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            entries.AddProperty(Fields.CalendarEventNote, reader.GetTypedValue<string>("Notes"));
            entries.AddProperty(Fields.CalendarEventStartTime, reader.GetDateTimeUtcValue("StartTimeUtc"));
            entries.AddProperty(Fields.CalendarEventEndTime, reader.GetDateTimeUtcValue("EndTimeUtc"));
            // Recurrence is read as a bool, so the entry records only whether the event repeats.
            entries.AddProperty(Fields.CalendarEventIsRecurrent, reader.GetTypedValue<bool>("Recurrence"));
            return entries;
        };

        public CalendarEventTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get { return "CalendarEvent"; }
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType profileId)
        {
            // Returns the first matching row, or null when the id is absent.
            return GetObjects(string.Format(itemByIdQuery, id),
                             r => this.objCreator(r, this)).FirstOrDefault();
        }

        public override System.Collections.Generic.IEnumerable<ParsedObject> ProcessData()
        {
            // Runs on first enumeration, so with no current profile nothing is yielded.
            if (CurrentProfile == null) yield break;

            foreach (var callEntry in GetObjects(string.Format(itemQuery, CurrentProfile.Id),
                                                 r => this.objCreator(r, this)))
            {
                yield return callEntry;
            }
        }
    }
}
