using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    /// <summary>
    /// Turns the instant messages (Conversation rows) of the cases database, and the Contact rows of
    /// the same profile, into ParsedObject records; message attachments come from DbFile.
    /// </summary>
    internal sealed class ConversationTable : Table
    {
        private const string conversationCoreQuery = "SELECT Id, ProfileId, ArtifactPath, ContactId, FromUin, ToUin, Text, "
            + "UtcTime, LocalTime, Sent, IsDeleted, AttachmentCount FROM Conversation WHERE {0}";

        private const string contactCoreQuery = "SELECT Id, ProfileId, ArtifactPath, Uin, FirstName, LastName, Nick, Email, "
            + "Phone1, Phone2, PhoneHome, PhoneOffice, Mood, About, LastUsedTimestamp, ProfileTimestamp, LastOnlineTimestamp, "
            + "MoodTimestamp, AuthRequestTimestamp, AuthRequestReceivedTimestamp, AuthRequestSentTimestamp, AvatarTimestamp, "
            + "RegistrationTime FROM Contact WHERE {0}";

        private const string singleAttachmentCriteria = "ConversationId = @p0";

        private DbFileTable attachmentsTable;
        private Profile profile;

        public ConversationTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
            attachmentsTable = new DbFileTable(casesDbConnection, caseDataDirectory);
        }

        public override string TableName
        {
            get { return "Conversation"; }
        }

        public override Profile CurrentProfile
        {
            get { return profile; }
            set
            {
                profile = value;
                // The attachments table follows the same profile, as for notes and mails.
                attachmentsTable.CurrentProfile = value;
            }
        }

        /// <summary>
        /// The ids of messages with attachments are added to itemsWithAttach as rows are read.
        /// </summary>
        private static ParsedObject CreateConversation(DbDataReader reader, Table table, IList<int> itemsWithAttach)
        {
            int profileId = reader.GetIntValue("ProfileId");
            var profile = table.GetProfileById(profileId);
            var obj = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };

            int id = reader.GetIntValue("Id");
            obj.AddProperty(Fields.Id, id);
            obj.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.Chat);
            obj.AddProperty(Fields.ContainerId, profileId);
            obj.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

            obj.AddIdProperty(Fields.ConversationInterlocutorContactId, reader.GetIntValue("ContactId"));
            obj.AddProperty(Fields.ConversationFromUin, reader.GetTypedValue<string>("FromUin"));
            obj.AddProperty(Fields.ConversationToUin, reader.GetTypedValue<string>("ToUin"));
            obj.AddProperty(Fields.ConversationText, reader.GetTypedValue<string>("Text"));
            obj.AddProperty(Fields.ConversationUtcTime, reader.GetDateTimeUtcValue("UtcTime"));
            obj.AddProperty(Fields.ConversationLocalTime, reader.GetTypedValue<DateTime>("LocalTime"));
            obj.AddProperty(Fields.ConversationSent, reader.GetTypedValue<bool>("Sent"));
            obj.AddProperty(Fields.ConversationIsDeleted, reader.GetTypedValue<bool>("IsDeleted"));

            // Only a count above zero adds AttachmentCount, a children function and an entry in
            // itemsWithAttach; zero or negative counts add none of them.
            int attachmentCount = reader.GetIntValue("AttachmentCount");
            if (attachmentCount > 0)
            {
                obj.AddProperty(Fields.AttachmentCount, attachmentCount);
                // Children are loaded lazily through the Conversations table of the context given
                // at enumeration time, so they use that table's profile rather than this
                // instance's.
                obj.ChildrenEnumerationFunc = context => GetAttachments(context, obj);
                itemsWithAttach.Add(id);
            }

            return obj;
        }

        private static ParsedObject CreateContact(DbDataReader reader, Table table)
        {
            int profileId = reader.GetIntValue("ProfileId");
            var profile = table.GetProfileById(profileId);
            var obj = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };

            obj.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            obj.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.Person);
            obj.AddProperty(Fields.ContainerId, profileId);
            obj.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

            obj.AddProperty(Fields.ContactUin, reader.GetTypedValue<string>("Uin"));
            obj.AddProperty(Fields.ContactFirstName, reader.GetTypedValue<string>("FirstName"));
            obj.AddProperty(Fields.ContactLastName, reader.GetTypedValue<string>("LastName"));
            obj.AddProperty(Fields.ContactNick, reader.GetTypedValue<string>("Nick"));
            obj.AddProperty(Fields.ContactEmail, reader.GetTypedValue<string>("Email"));
            obj.AddProperty(Fields.ContactPhone1, reader.GetTypedValue<string>("Phone1"));
            obj.AddProperty(Fields.ContactPhone2, reader.GetTypedValue<string>("Phone2"));
            obj.AddProperty(Fields.ContactPhoneHome, reader.GetTypedValue<string>("PhoneHome"));
            obj.AddProperty(Fields.ContactPhoneOffice, reader.GetTypedValue<string>("PhoneOffice"));
            obj.AddProperty(Fields.ContactMood, reader.GetTypedValue<string>("Mood"));
            obj.AddProperty(Fields.ContactAbout, reader.GetTypedValue<string>("About"));
            obj.AddProperty(Fields.ContactLastUsedTimestamp, reader.GetDateTimeUtcValue("LastUsedTimestamp"));
            obj.AddProperty(Fields.ContactProfileTimestamp, reader.GetDateTimeUtcValue("ProfileTimestamp"));
            obj.AddProperty(Fields.ContactLastOnlineTimestamp, reader.GetDateTimeUtcValue("LastOnlineTimestamp"));
            obj.AddProperty(Fields.ContactMoodTimestamp, reader.GetDateTimeUtcValue("MoodTimestamp"));
            obj.AddProperty(Fields.ContactAuthRequestTimestamp, reader.GetDateTimeUtcValue("AuthRequestTimestamp"));
            obj.AddProperty(Fields.ContactAuthRequestReceivedTimestamp, reader.GetDateTimeUtcValue("AuthRequestReceivedTimestamp"));
            obj.AddProperty(Fields.ContactAuthRequestSentTimestamp, reader.GetDateTimeUtcValue("AuthRequestSentTimestamp"));
            obj.AddProperty(Fields.ContactAvatarTimestamp, reader.GetDateTimeUtcValue("AvatarTimestamp"));
            obj.AddProperty(Fields.ContactRegistrationTime, reader.GetDateTimeUtcValue("RegistrationTime"));
            return obj;
        }

        private static IEnumerable<ParsedObject> GetAttachments(DataContext context, ParsedObject obj)
        {
            int id;
            // A message without an Id property has no attachments to yield.
            if (obj.GetIntValue(Fields.Id, out id))
            {
                foreach (var a in context.Conversations.attachmentsTable.ProcessData(singleAttachmentCriteria, id))
                {
                    yield return a;
                }
            }
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            if (abstractTypeId == KeyAbstractionType.Chat)
            {
                // This list is filled but never read, so a single lookup returns the message
                // without queuing its attachments.
                var attachIds = new List<int>();
                return GetObjects(string.Format(conversationCoreQuery, "Id = @p0"), r => CreateConversation(r, this, attachIds), id).FirstOrDefault();
            }
            if (abstractTypeId == KeyAbstractionType.Person)
            {
                return GetObjects(string.Format(contactCoreQuery, "Id = @p0"), r => CreateContact(r, this), id).FirstOrDefault();
            }
            if (abstractTypeId == KeyAbstractionType.File)
            {
                // Attachment ids are resolved by the DbFile table, not by the Conversation or
                // Contact queries.
                return attachmentsTable.FindParsedObject(id, abstractTypeId);
            }
            // Any other abstraction type is not held by this table.
            return null;
        }

        /// <summary>
        /// Yields the contacts and messages of the current profile, without attachments.
        /// </summary>
        public override IEnumerable<ParsedObject> TopObjects()
        {
            // The list is discarded, so attachments are never yielded here.
            return Items(new List<int>());
        }

        /// <summary>
        /// Yields the contacts and messages of the current profile, then the attachments of each
        /// message.
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            var attachIds = new List<int>();
            // Items must be enumerated to the end before attachIds is complete, so the attachment
            // loop cannot move ahead of this one or be merged with it.
            foreach (var obj in Items(attachIds))
            {
                yield return obj;
            }

            // attachIds is filled while the messages above are read.
            foreach (var id in attachIds)
            {
                // One DbFile query runs per message that has attachments.
                foreach (var att in attachmentsTable.ProcessData(singleAttachmentCriteria, id))
                {
                    yield return att;
                }
            }
        }

        private IEnumerable<ParsedObject> Items(IList<int> attachIds)
        {
            // Without a profile nothing is queried and the sequence is empty.
            if (CurrentProfile == null)
            {
                yield break;
            }

            // The same criterion serves both queries, and @p0 is bound to the profile Id each
            // time.
            const string profileCriteria = "ProfileId = @p0";
            // Contacts are always yielded before messages, and each query runs only when
            // enumeration reaches it.
            foreach (var contact in GetObjects(string.Format(contactCoreQuery, profileCriteria), r => CreateContact(r, this), CurrentProfile.Id))
            {
                yield return contact;
            }

            foreach (var message in GetObjects(string.Format(conversationCoreQuery, profileCriteria), r => CreateConversation(r, this, attachIds), CurrentProfile.Id))
            {
                yield return message;
            }
        }
    }
}
