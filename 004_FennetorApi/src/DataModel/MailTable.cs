/*
 * Turns the MailFolder and Mail rows of a mail database into ParsedObject items for one profile,
 * with attachments served by a DbFileTable on the cases database. The profile must be set through
 * CurrentProfile before TopObjects or ProcessData yield anything. ProcessData gives a flat list of
 * folders, then mails, then attachments, while TopObjects starts a lazy tree in which each folder
 * lists its subfolders and then its mails, and each mail with attachments lists them. The static
 * creator delegates build every item and attach those child-enumeration callbacks, which later
 * reach this table again through DataContext.Mails.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Fennetor.Api.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class MailTable : Table
    {
        #region Queries

        /// <summary>
        /// The core query's {0} is filled with the profile filter, so this string keeps a new {0}
        /// for the profile id, e.g. formatting with 5 gives "... WHERE ProfileId = 5".
        /// </summary>
        private readonly string mailFoldersQuery = string.Format(mailFoldersCoreQuery, "ProfileId = {0}");

        private const string mailFoldersCoreQuery = "SELECT Id, DisplayName, ParentFolderId, ProfileId FROM MailFolder WHERE {0}";

        /// <summary>
        /// Built the same way as mailFoldersQuery, so ProcessData only formats in the profile id.
        /// </summary>
        private readonly string mailsQuery = string.Format(mailsCoreQuery, "MailFolder.ProfileId = {0}");

        /// <summary>
        /// Mail rows have no profile column of their own, so the LEFT JOIN supplies ProfileId
        /// through the mail's folder, and every filter on a profile uses MailFolder.ProfileId.
        /// </summary>
        private const string mailsCoreQuery =
@"SELECT Subject, Importance, Mail.Id, MailFolder.ProfileId as ProfileId, MailFolder.Id as MailFolderId, Sender, Receiver, EMailHeader, BCCAddress, CCAddress, SendToAddress, UtcTime, SenderDate, PlainText, RtfText, HTMLText, Mail.ArtifactPath, AttachmentCount
            FROM Mail 
            LEFT JOIN MailFolder ON Mail.MailFolderId = MailFolder.Id 
            WHERE {0}";

        /// <summary>
        /// Takes a comma-joined list of mail ids and is handed to GetAttachments along with the ids
        /// that ProcessData collected.
        /// </summary>
        private const string allAttachmentCriteria = "MailId IN ({0})";

        /// <summary>
        /// Used once a single mail's attachments are enumerated as its children.
        /// </summary>
        private const string singleAttachmentCriteria = "MailId = {0}";

        #endregion Queries

        #region Fields

        /// <summary>
        /// The static child-enumeration functions get a DataContext from their caller, while
        /// TopObjects passes this stored one.
        /// </summary>
        private DataContext context;

        /// <summary>
        /// Every folder and mail query runs on this connection, whereas Profile lookups go through
        /// the cases connection given to the base class.
        /// </summary>
        private DbConnection mailDbConnection;

        /// <summary>
        /// Attachments are read through this table on the cases connection, not the mail
        /// connection.
        /// </summary>
        private DbFileTable attachmentsTable;

        private Profile profile;

        #endregion Fields

        #region Constructors

        public MailTable(DataContext context, DbConnection casesDbConnection, DbConnection mailDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
            this.context = context;
            this.mailDbConnection = mailDbConnection;

            attachmentsTable = new DbFileTable(casesDbConnection, caseDataDirectory);
        }

        #endregion Constructors

        public override Profile CurrentProfile
        {
            get
            {
                return profile;
            }
            set
            {
                profile = value;
                // Passing the profile on keeps attachment lookups scoped to the same profile as
                // the mails.
                attachmentsTable.CurrentProfile = value;
            }
        }

        public override string TableName
        {
            get { return "Mail"; }
        }

        /// <summary>
        /// Works in two steps across two databases: it collects the distinct profile ids that own
        /// folders in the mail database, then loads those profiles from the cases database, keeping
        /// only those with Status 2 or 3.
        /// </summary>
        protected override IList<Profile> ExtractedContainers
        {
            get
            {
                Func<DbDataReader, Profile> getProfileObject = (reader) => new Profile(reader.GetIntValue("Id"), reader.GetIntValue("DataTypeInfoId"));
                using (var r = GetReader(mailDbConnection, "SELECT DISTINCT ProfileId FROM MailFolder"))
                {
                    IList<int> ids = new List<int>();
                    int currentProfileId;
                    while (r.GetNextValue(reader => reader.GetIntValue("ProfileId"), out currentProfileId))
                    {
                        ids.Add(currentProfileId);
                    }

                    // With no ids the query would read "ID in ()", so an empty list is returned
                    // before any cases query runs.
                    if (!ids.Any())
                    {
                        return new List<Profile>();
                    }

                    // For ids 3 and 7 the filter becomes "ID in (3,7)".
                    using (var reader = GetCasesDbReader(
                        string.Format("SELECT Id, DataTypeInfoId FROM Profile WHERE ID in ({0}) AND (Status = 2 OR Status = 3)", string.Join(",", ids))))
                    {
                        IList<Profile> extractedProfiles = new List<Profile>();
                        Profile currentProfile;
                        while (reader.GetNextValue(getProfileObject, out currentProfile))
                        {
                            extractedProfiles.Add(currentProfile);
                        }

                        return extractedProfiles;
                    }
                }
            }
        }

        #region Methods

        /// <summary>
        /// Static so that GetMailFolderChildren can call it. The table argument resolves the row's
        /// profile, whose DataTypeInfoId picks the FileType.
        /// </summary>
        private static Func<DbDataReader, Table, ParsedObject> mailFolderCreator = (reader, table) =>
        {
            int profileId = reader.GetIntValue("ProfileId");
            var p = table.GetProfileById(profileId);
            var mailFolder = new ParsedObject()
            {
                FileType = SupportedDataTypes.GetAnalyzersById(p.DataTypeInfoId)
            };

            mailFolder.AddIdProperty(Fields.Id, reader.GetIntValue("Id"));
            mailFolder.AddIdProperty(Fields.ContainerId, profileId);
            mailFolder.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.MailFolder);
            // The parent id is read as an int, and TopObjects looks up the top level with parent
            // id 0.
            mailFolder.AddIdProperty(Fields.MailFolderParentMailFolderId, reader.GetIntValue("ParentFolderId"));
            mailFolder.AddProperty(Fields.MailFolderName, reader.GetTypedValue<string>("DisplayName"));

            // Children are not read here; the callback queries them only when the folder is
            // enumerated.
            mailFolder.ChildrenEnumerationFunc = context => GetMailFolderChildren(context, mailFolder);
            return mailFolder;
        };

        /// <summary>
        /// Besides building the mail, it appends the id of each mail that has attachments to the
        /// list passed in, so the caller can fetch all those attachments in one batch afterwards.
        /// </summary>
        private static Func<DbDataReader, Table, IList<int>, ParsedObject> mailCreator = (reader, table, mailsWithAttachs) =>
        {
            int id = reader.GetIntValue("Id");
            int profileId = reader.GetIntValue("ProfileId");

            var p = table.GetProfileById(profileId);
            var mail = new ParsedObject()
            {
                FileType = SupportedDataTypes.GetAnalyzersById(p.DataTypeInfoId)
            };

            mail.AddIdProperty(Fields.Id, id);
            mail.AddIdProperty(Fields.ContainerId, profileId);
            mail.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.Mail);
            mail.AddIdProperty(Fields.MailFolderId, reader.GetIntValue("MailFolderId"));
            mail.AddProperty(Fields.MailImportance, reader.GetIntValue("Importance"));
            mail.AddProperty(Fields.MailSubject, reader.GetTypedValue<string>("Subject"));
            mail.AddProperty(Fields.MailSender, reader.GetTypedValue<string>("Sender"));
            mail.AddProperty(Fields.MailReceiver, reader.GetTypedValue<string>("Receiver"));
            mail.AddProperty(Fields.MailEMailHeader, reader.GetTypedValue<string>("EMailHeader"));
            mail.AddProperty(Fields.MailBCCAddress, reader.GetTypedValue<string>("BCCAddress"));
            mail.AddProperty(Fields.MailCCAddress, reader.GetTypedValue<string>("CCAddress"));
            mail.AddProperty(Fields.MailSendToAddress, reader.GetTypedValue<string>("SendToAddress"));
            // Both date columns are read with the UTC accessor.
            mail.AddProperty(Fields.MailDate, reader.GetDateTimeUtcValue("UtcTime"));
            mail.AddProperty(Fields.MailSenderDate, reader.GetDateTimeUtcValue("SenderDate"));
            mail.AddProperty(Fields.MailPlainText, reader.GetTypedValue<string>("PlainText"));
            mail.AddProperty(Fields.MailRtfText, reader.GetTypedValue<string>("RtfText"));
            mail.AddProperty(Fields.MailHTMLText, reader.GetTypedValue<string>("HTMLText"));
            mail.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

            int attachmentCount = reader.GetIntValue("AttachmentCount");
            // A count of 0 leaves the mail with no AttachmentCount property and no children
            // callback, so it enumerates as a leaf.
            if (attachmentCount > 0)
            {
                mailsWithAttachs.Add(id);
                mail.AddProperty(Fields.AttachmentCount, attachmentCount);
                mail.ChildrenEnumerationFunc = context => GetAttachmentsForMail(context, mail);
            }

            return mail;
        };

        /// <summary>
        /// An iterator, so no query runs until the result is enumerated. Subfolders come first and
        /// then mails, each query limited to the parent's id and profile. If obj lacks Id or
        /// ContainerId it yields nothing.
        /// </summary>
        private static IEnumerable<ParsedObject> GetMailFolderChildren(DataContext context, ParsedObject obj)
        {
            int parentId;
            int containerId;
            if (obj.GetIntValue(Fields.Id, out parentId) && obj.GetIntValue(Fields.ContainerId, out containerId))
            {

                var subFoldersQuery = string.Format(mailFoldersCoreQuery, string.Format("ParentFolderId = {0} AND ProfileId = {1}", parentId, containerId));
                var mailTable = context.Mails;
                var subFolders = GetObjects(mailTable, mailTable.mailDbConnection, subFoldersQuery, r => mailFolderCreator(r, mailTable));
                foreach (var mailFolder in subFolders)
                {
                    yield return mailFolder;
                }

                var allMailsQuery = string.Format(mailsCoreQuery, string.Format("MailFolderId = {0} AND MailFolder.ProfileId = {1}", parentId, containerId));
                IList<int> attachs = new List<int>();
                var mails = GetObjects(mailTable, mailTable.mailDbConnection, allMailsQuery, r => mailCreator(r, mailTable, attachs));
                foreach (var mail in mails)
                {
                    yield return mail;
                }

            }
        }

        /// <summary>
        /// Asks the attachments table for rows matching this one mail's id and yields nothing if
        /// the mail has no Id.
        /// </summary>
        private static IEnumerable<ParsedObject> GetAttachmentsForMail(DataContext context, ParsedObject obj)
        {
            int id;
            if (obj.GetIntValue(Fields.Id, out id))
            {
                foreach (var r in context.Mails.attachmentsTable.ProcessData(string.Format(singleAttachmentCriteria, id)))
                {
                    yield return r;
                }
            }
        }

        /// <summary>
        /// Dispatches on the requested kind. Folder and mail lookups filter on the row id alone,
        /// not on the current profile, and FirstOrDefault returns null when no row matches.
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {

            if (abstractTypeId == KeyAbstractionType.MailFolder)
            {
                return GetObjects(this, mailDbConnection, string.Format(mailFoldersCoreQuery, string.Format("Id = {0}", id)), r => mailFolderCreator(r, this)).FirstOrDefault();
            }

            if (abstractTypeId == KeyAbstractionType.Mail)
            {
                IList<int> mailAttachs = new List<int>();
                return GetObjects(this, mailDbConnection, string.Format(mailsCoreQuery, string.Format("Mail.Id = {0}", id)), r => mailCreator(r, this, mailAttachs)).FirstOrDefault();
            }

            if (abstractTypeId == KeyAbstractionType.MailAttachment)
            {
                // Attachments are stored as file rows, so the lookup is passed on as a File type.
                return attachmentsTable.FindParsedObject(id, KeyAbstractionType.File);
            }

            // Any other kind is not handled by this table.
            return null;

        }

        public override IEnumerable<ParsedObject> TopObjects()
        {
            // With no profile set there is nothing to scope the folders to, so the sequence is
            // empty.
            if (CurrentProfile == null)
                yield break;

            // This is a synthetic root with Id 0, so the children lookup returns this profile's
            // folders whose ParentFolderId is 0. ContainerId is set too, because
            // GetMailFolderChildren yields nothing unless both Id and ContainerId are present,
            // and it limits the lookup to this profile.
            var profileMailFolder = new ParsedObject();
            profileMailFolder.AddProperty(Fields.Id, 0);
            profileMailFolder.AddIdProperty(Fields.ContainerId, CurrentProfile.Id);

            foreach (var r in GetMailFolderChildren(this.context, profileMailFolder))
            {
                yield return r;
            }
        }

        /// <summary>
        /// Returns every folder and mail of the current profile in one flat sequence with no
        /// nesting, followed by their attachments.
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            if (CurrentProfile == null)
                yield break;

            var mailFolders = GetObjects(this, this.mailDbConnection, string.Format(mailFoldersQuery, CurrentProfile.Id), r => mailFolderCreator(r, this));

            // mailCreator fills this list as each mail row is built.
            List<int> mailsWithAttachs = new List<int>();
            var mails = GetObjects(this, this.mailDbConnection, string.Format(mailsQuery, CurrentProfile.Id), r => mailCreator(r, this, mailsWithAttachs));

            // Folders are yielded before mails.
            var all = mailFolders.Concat(mails);
            foreach (var item in all)
            {
                yield return item;
            }

            // This loop only starts after the loop above has finished, so by then every mail has
            // been built and mailsWithAttachs holds the id of each mail that has attachments.
            foreach (var attachment in GetAttachments(attachmentsTable, allAttachmentCriteria, mailsWithAttachs))
            {
                yield return attachment;
            }
        }

        #endregion Methods

    }
}
