/*
 * Reads note entries from the NoteEntry table, joined with geolocation data, and turns each row
 * into a ParsedObject, with attachments served through a companion DbFileTable. Each query is
 * built by putting a WHERE criterion into one shared core query. Setting the profile here also
 * sets it on the attachment table, so both filter by the same profile. TopObjects yields notes
 * only, while ProcessData yields the notes and then the attachments of every note whose row
 * reported attachments.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    sealed class NoteEntryTable : Table
    {
        /// <summary>
        /// The criterion keeps its own {0}, which is filled later: profile 7 gives "WHERE
        /// NoteEntry.ProfileId = 7".
        /// </summary>
        private static readonly string itemQuery = string.Format(itemCoreQuery, "NoteEntry.ProfileId = {0}");
        private DbFileTable attachmentsTable;
        private Profile profile;

        /// <summary>
        /// The LEFT JOIN keeps notes that have no geolocation row, so Latitude and Longitude can be
        /// null and are read as double?.
        /// </summary>
        private const string itemCoreQuery = "SELECT NoteEntry.Id, NoteEntry.ProfileId, NoteEntry.ArtifactPath, "
			+ "Title, Body, CreationDateUtc, ModificationDateUtc, AttachmentCount, Latitude, Longitude "
			+ "FROM NoteEntry "
			+ "LEFT JOIN GeolocationData ON NoteEntry.GeolocationDataId = GeolocationData.Id WHERE {0}";

		private static readonly string itemByIdQuery = string.Format(itemCoreQuery, "NoteEntry.Id = {0}");
        private const string singleAttachmentCriteria = "NoteEntryId = {0}";
        private const string allAttachmentCriteria = "NoteEntryId IN ({0})";

        public override Profile CurrentProfile
        {
            get { return profile; }
            // Forwarding the profile keeps attachment queries scoped to the same profile as the
            // notes.
            set
            {
                profile = value;
                attachmentsTable.CurrentProfile = value;
            }
        }

        public NoteEntryTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
            attachmentsTable = new DbFileTable(casesDbConnection, caseDataDirectory);
        }

        public override string TableName
        {
            get { return "NoteEntry"; }
        }

        /// <summary>
        /// Besides building the object, this records the id in itemsWithAttach when the row has
        /// attachments, so the caller can fetch them all later.
        /// </summary>
        private static ParsedObject CreateNoteEntry(DbDataReader reader, Table table, IList<int> itemsWithAttach)
        {
            var containerId = reader.GetIntValue("ProfileId");
            var profile = table.GetProfileById(containerId);
            // The file type comes from the data type of the note's own profile, not from
            // CurrentProfile.
            var noteEntry = new ParsedObject {FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId)};

            var id = reader.GetIntValue("Id");
            noteEntry.AddProperty(Fields.Id, id);
            noteEntry.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.NoteEntry);
            noteEntry.AddProperty(Fields.ContainerId, containerId);

            noteEntry.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

			noteEntry.AddProperty(Fields.NoteTitle, reader.GetTypedValue<string>("Title"));
			noteEntry.AddProperty(Fields.NoteBody, reader.GetTypedValue<string>("Body"));
            noteEntry.AddProperty(Fields.NoteCreationDate, reader.GetDateTimeUtcValue("CreationDateUtc"));
            noteEntry.AddProperty(Fields.NoteModificationDate, reader.GetDateTimeUtcValue("ModificationDateUtc"));
			noteEntry.AddProperty(Fields.Latitude, reader.GetTypedValue<double?>("Latitude"));
			noteEntry.AddProperty(Fields.Longitude, reader.GetTypedValue<double?>("Longitude"));

            var attachmentCount = reader.GetIntValue("AttachmentCount");

            // With a count of zero, the note gets neither an AttachmentCount property nor a
            // children function.
            if (attachmentCount > 0)
            {
                noteEntry.AddProperty(Fields.AttachmentCount, attachmentCount);
                // The children function is lazy: attachments are queried only when the context
                // enumerates this note's children, and the query goes through context.notes.
                noteEntry.ChildrenEnumerationFunc = context => GetAttachments(context, noteEntry);
                itemsWithAttach.Add(id);
            }

            return noteEntry;
        }

		private static IEnumerable<ParsedObject> GetAttachments(DataContext context, ParsedObject obj)
		{
			int id;
			// A note without an Id property yields no attachments.
			if (obj.GetIntValue(Fields.Id, out id))
			{
				foreach (var a in context.notes.attachmentsTable.ProcessData(string.Format(singleAttachmentCriteria, id)))
				{
					yield return a;
				}
			}
		}

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            if (abstractTypeId == KeyAbstractionType.NoteEntry)
            {
                IList<int> attachIds = new List<int>();

                return GetObjects(string.Format(itemByIdQuery, id), r => CreateNoteEntry(r, this, attachIds)).FirstOrDefault();
            }
            if (abstractTypeId == KeyAbstractionType.File)
            {
                // File ids are looked up in the attachment table instead of the note query.
                return attachmentsTable.FindParsedObject(id, abstractTypeId);
            }
            return null;
        }

		public override IEnumerable<ParsedObject> TopObjects()
		{
			// With no profile set, nothing is yielded.
			if (CurrentProfile != null)
			{
				var attachIds = new List<int>();
				foreach (ParsedObject obj in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => CreateNoteEntry(r, this, attachIds)))
				{
					yield return obj;
				}
			}
		}

        public override IEnumerable<ParsedObject> ProcessData()
        {
			if (CurrentProfile != null)
			{
				var attachIds = new List<int>();
				foreach (ParsedObject obj in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => CreateNoteEntry(r, this, attachIds)))
				{
					yield return obj;
				}

				// attachIds is filled while the note loop above runs, so this step finds the
				// attachments only once every note has been enumerated.
				foreach (var att in Table.GetAttachments(attachmentsTable, allAttachmentCriteria, attachIds))
				{
					yield return att;
				}
			}
        }
    }
}
