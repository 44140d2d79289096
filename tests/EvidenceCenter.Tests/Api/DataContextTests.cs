using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using Fennetor.Api;
using Fennetor.Api.DataModel;
using Xunit;

namespace EvidenceCenter.Tests.Api
{
    /// <summary>DataContext hands out the profiles of a case output folder with their objects.</summary>
    public class DataContextTests : IDisposable
    {
        /// <summary>The tables and columns the readers query, in cases.db and mail.db.</summary>
        private static readonly string[] CasesTables =
        {
            "Profile(Id, DataTypeInfoId, Status)",
            "GeolocationData(Id, Latitude, Longitude)",
            "Url(Id, ProfileId, ArtifactPath, Directory, UrlFile, Link, PageName, HostName, HttpHeaders, UserName, FirstVisitTime, LastVisitTime, FirstVisitTimeLocal, LastVisitTimeLocal, ExpireTime, SyncTime, Referrer, PageContent, SearchTerm, AccessCount, UrlCategory, SearchEngineType, GeolocationDataId)",
            "CacheItem(Id, ProfileId, ArtifactPath, Link, CacheFilePath, LocationData, HttpHeaders, MimeType, RelatedFilesString, AccessCount, AccessedDateUtc, AccessedDateLocal, CreationDateUtc, CreationDateLocal, ModifiedDateUtc, ModifiedDateLocal, ExpiredDateUtc, ExpiredDateLocal, SyncDateUtc, SyncDateLocal)",
            "CallEntry(Id, ProfileId, ArtifactPath, Duration, TimeUtc, FromUin, ToUin)",
            "CalendarEvent(Id, ProfileId, ArtifactPath, Notes, StartTimeUtc, EndTimeUtc, Recurrence)",
            "Cookie(Id, ProfileId, ArtifactPath, CookieKey, Value, Host, AccessCount, CreationDate, ExpireDate, ExpireDateLocal, LastVisitDate, ModifiedDate, ModifiedDateLocal)",
            "CreditCard(Id, ProfileId, ArtifactPath, Account, Address, CardName, CardNumber, Cardholder, CreatedDateUtc, Cvv, ExpirationDateUtc)",
            "DbFile(Id, ParentId, MailId, ConversationId, ContactId, NoteEntryId, ProfileId, FileSizeInBytes, FileName, DirectoryName, FileType, ArtifactFileMode, FileCreationTime, FileModificationTime, FileAccessTime, ArtifactPath)",
            "DownloadedFile(Id, ProfileId, ArtifactPath, Link, Name, RefererUrl, Size, StartTimeUtc, EndTimeUtc, Target)",
            "Favorite(Id, ProfileId, ArtifactPath, Link, Name, CreateTime, LastAccessedTime)",
            "FormValue(Id, ProfileId, ArtifactPath, FieldName, FieldValue, AccessCount, CreationTimeUtc, LastAccessTimeUtc)",
            "InstalledApplication(Id, ProfileId, ArtifactPath, Account, Name, Title, Version, TimeUtc)",
            "NoteEntry(Id, ProfileId, ArtifactPath, Title, Body, CreationDateUtc, ModificationDateUtc, AttachmentCount, GeolocationDataId)",
            "NotificationArtifact(Id, ProfileId, ArtifactPath, DateUtc, ExpireDateUtc, LaunchArgument, PathsToPictures, Tag, Text)",
            "Payment(Id, ProfileId, ArtifactPath, Account, Amount, Name, Provider)",
            "SmsEntry(Id, ProfileId, ArtifactPath, ContactId, Text, TimeUtc, IsSent, Account, FromUin, ToUin)",
            "TopSites(Id, ProfileId, ArtifactPath, Title, Url, UrlCategory)",
            "TypedUrl(Id, ProfileId, ArtifactPath, Link, SearchTerm, Typed)",
            "VoiceMailEntry(Id, ProfileId, ArtifactPath, Account, ContactId, Duration, FromUin, ToUin, TimeUtc)",
            "Conversation(Id, ProfileId, ArtifactPath, ContactId, FromUin, ToUin, Text, UtcTime, LocalTime, Sent, IsDeleted, AttachmentCount)",
            "Contact(Id, ProfileId, ArtifactPath, Uin, FirstName, LastName, Nick, Email, Phone1, Phone2, PhoneHome, PhoneOffice, Mood, About, LastUsedTimestamp, ProfileTimestamp, LastOnlineTimestamp, MoodTimestamp, AuthRequestTimestamp, AuthRequestReceivedTimestamp, AuthRequestSentTimestamp, AvatarTimestamp, RegistrationTime)",
        };

        /// <summary>
        /// Mail has no ProfileId; a mail belongs to a profile only through its folder's ProfileId.
        /// </summary>
        private static readonly string[] MailTables =
        {
            "MailFolder(Id, DisplayName, ParentFolderId, ProfileId)",
            "Mail(Id, MailFolderId, Subject, Importance, Sender, Receiver, EMailHeader, BCCAddress, CCAddress, SendToAddress, UtcTime, SenderDate, PlainText, RtfText, HTMLText, ArtifactPath, AttachmentCount)",
        };

        /// <summary>
        /// Each test instance gets its own folder, deleted again in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public DataContextTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Creates the database file, then all its tables, then runs the rows in the given order,
        /// one statement at a time.
        /// </summary>
        private void Build(string db, IEnumerable<string> tables, params string[] rows)
        {
            using (var connection = new SQLiteConnection($"Data Source={Path.Combine(folder, db)};Version=3;"))
            {
                connection.Open();
                // Definitions such as "Profile(Id, DataTypeInfoId, Status)" carry no column types,
                // which SQLite accepts.
                foreach (var sql in tables.Select(t => "CREATE TABLE " + t).Concat(rows))
                {
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>Every profile DataContext hands out, with the objects read for it.</summary>
        private static List<List<ParsedObject>> ReadAll(DataContext context, Func<DataContext, IEnumerable<ParsedObject>> objects)
        {
            var result = new List<List<ParsedObject>>();
            // Already set: the case counts as finished, so the loop ends once no profile is left
            // instead of waiting for more.
            using (var finished = new ManualResetEvent(true))
            {
                while (context.WaitForNextData(finished))
                {
                    result.Add(objects(context).ToList());
                }
            }
            return result;
        }

        /// <summary>
        /// Gives null for a field that is missing or unreadable, so an assert compares against null
        /// instead of failing on an out value.
        /// </summary>
        private static string Value(ParsedObject obj, Fields field)
        {
            string value;
            return obj.GetStringValue(field, out value) ? value : null;
        }

        [Fact]
        public void ReadsTheObjectsOfEachFinishedProfile()
        {
            // Profile 2 has status 1, so its SMS must not show up; the Single() below proves that
            // only profile 1 is handed out.
            Build("cases.db", CasesTables,
                "INSERT INTO Profile VALUES (1, 8, 2), (2, 8, 1)",
                "INSERT INTO NoteEntry (Id, ProfileId, Title, Body, AttachmentCount) VALUES (1, 1, 'Shopping', 'milk', 1)",
                "INSERT INTO DbFile (Id, NoteEntryId, ProfileId, FileName, ArtifactFileMode) VALUES (5, 1, 1, 'list.jpg', 1)",
                "INSERT INTO Conversation (Id, ProfileId, FromUin, ToUin, Text, Sent, AttachmentCount) VALUES (1, 1, 'anna', 'bob', 'hi', 1, 0)",
                "INSERT INTO SmsEntry (Id, ProfileId, Text, IsSent) VALUES (1, 2, 'not finished', 0)");
            Build("mail.db", MailTables,
                "INSERT INTO MailFolder VALUES (1, 'Inbox', 0, 1)",
                "INSERT INTO Mail (Id, MailFolderId, Subject, AttachmentCount) VALUES (1, 1, 'Hello', 0)");

            using (var context = new DataContext(folder, new DummyLogger()))
            {
                var profile = ReadAll(context, c => c.CurrentProfileData).Single();

                // Conversations come first, then two objects tagged Mail (the second carries the
                // subject), then the note followed by its attached file.
                Assert.Equal(new[] { "Conversation", "Mail", "Mail", "NoteEntry", "DbFile" }, profile.Select(o => Value(o, Fields.TableName)));
                Assert.Equal("hi", Value(profile[0], Fields.ConversationText));
                Assert.Equal("Hello", Value(profile[2], Fields.MailSubject));
                Assert.Equal("Shopping", Value(profile[3], Fields.NoteTitle));
                // The file is also reachable as the note's only child.
                Assert.Equal("list.jpg", Value(profile[3].GetChildren(context).Single(), Fields.FileName));
                // Looked up by row id, table name and key type, without going through a profile.
                Assert.Equal("list.jpg", Value(context.FindParsedObject(5, "DbFile", KeyAbstractionType.File), Fields.FileName));
            }
        }

        [Fact]
        public void ADownloadOverTwoGigabytesKeepsItsSizeAndTheTablesAfterIt()
        {
            // 5000000000 is more than int.MaxValue (2147483647), so Size has to be read as a
            // 64-bit value; the later NoteEntry row shows that reading carries on past it.
            Build("cases.db", CasesTables,
                "INSERT INTO Profile VALUES (1, 8, 2)",
                "INSERT INTO DownloadedFile (Id, ProfileId, Name, Size) VALUES (1, 1, 'disk.iso', 5000000000)",
                "INSERT INTO NoteEntry (Id, ProfileId, Title, AttachmentCount) VALUES (1, 1, 'Later', 0)");
            // A mail.db without rows still has every table that the mail readers query.
            Build("mail.db", MailTables);

            using (var context = new DataContext(folder, new DummyLogger()))
            {
                var profile = ReadAll(context, c => c.CurrentProfileData).Single();

                Assert.Equal(new[] { "DownloadedFile", "NoteEntry" }, profile.Select(o => Value(o, Fields.TableName)));
                long size;
                Assert.True(profile[0].GetLongValue(Fields.FileSizeInBytes, out size));
                Assert.Equal(5000000000L, size);
            }
        }

        [Fact]
        public void AMissingTableOrAnotherProfilesFoldersDoNotSpoilAProfile()
        {
            // The Url table is left out; the profile must still be read from the remaining tables.
            Build("cases.db", CasesTables.Where(t => !t.StartsWith("Url(")),
                "INSERT INTO Profile VALUES (1, 8, 2), (2, 8, 3)",
                "INSERT INTO DbFile (Id, MailId, ProfileId, FileName, ArtifactFileMode) VALUES (9, 1, 1, 'a.pdf', 1)");
            // Folder 2 belongs to profile 2 and must not appear among profile 1's objects.
            Build("mail.db", MailTables,
                "INSERT INTO MailFolder VALUES (1, 'Inbox', 0, 1), (2, 'Sent', 0, 2)",
                "INSERT INTO Mail (Id, MailFolderId, Subject, AttachmentCount) VALUES (1, 1, 'Hello', 1)");

            using (var context = new DataContext(folder, new DummyLogger()))
            {
                var profiles = ReadAll(context, c => c.TopObjects);

                // Each profile's only top object is its own folder: Inbox for profile 1, Sent for
                // profile 2.
                Assert.Equal(new[] { "Inbox", "Sent" }, profiles.Select(p => Value(p.Single(), Fields.MailFolderName)));
                // The file row has id 9, yet it is found as the attachment of mail 1 through its
                // MailId.
                Assert.Equal("a.pdf", Value(context.FindParsedObject(9, "Mail", KeyAbstractionType.MailAttachment), Fields.FileName));
            }
        }
    }
}
