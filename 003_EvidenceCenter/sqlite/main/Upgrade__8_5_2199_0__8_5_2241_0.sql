-- Schema of cases.db at version 8.5.2241, in its plainest working form. A new store starts empty
-- (PRAGMA user_version 0) and runs every listed upgrade script found here; this is the only one
-- shipped, so it creates the tables that the code's own queries and the Fennetor.Api readers use
-- (IF NOT EXISTS, so an older store keeps its data) and stamps the version
-- (Major * 1000000 + Minor * 10000 + Build), which SqliteDatabaseInstance.Version reads back.
-- An empty cases.db cannot take this path (three earlier scripts are marked as breaking), so a
-- new one is copied from dump.dat, made from this script: sqlite3 dump.dat < this file.
CREATE TABLE IF NOT EXISTS TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);
CREATE TABLE IF NOT EXISTS Profile (Id INTEGER PRIMARY KEY, DataTypeInfoId INTEGER, Status INTEGER);
CREATE TABLE IF NOT EXISTS GeolocationData (Id INTEGER PRIMARY KEY, Latitude REAL, Longitude REAL);
CREATE TABLE IF NOT EXISTS Url (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Directory TEXT, UrlFile TEXT, Link TEXT, PageName TEXT, HostName TEXT, HttpHeaders TEXT, UserName TEXT, FirstVisitTime DATETIME, LastVisitTime DATETIME, FirstVisitTimeLocal DATETIME, LastVisitTimeLocal DATETIME, ExpireTime DATETIME, SyncTime DATETIME, Referrer TEXT, PageContent TEXT, SearchTerm TEXT, AccessCount INTEGER, UrlCategory INTEGER, SearchEngineType INTEGER, GeolocationDataId INTEGER);
CREATE TABLE IF NOT EXISTS CacheItem (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Link TEXT, CacheFilePath TEXT, LocationData TEXT, HttpHeaders TEXT, MimeType TEXT, RelatedFilesString TEXT, AccessCount INTEGER, AccessedDateUtc DATETIME, AccessedDateLocal DATETIME, CreationDateUtc DATETIME, CreationDateLocal DATETIME, ModifiedDateUtc DATETIME, ModifiedDateLocal DATETIME, ExpiredDateUtc DATETIME, ExpiredDateLocal DATETIME, SyncDateUtc DATETIME, SyncDateLocal DATETIME);
CREATE TABLE IF NOT EXISTS CallEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Duration INTEGER, TimeUtc DATETIME, FromUin TEXT, ToUin TEXT);
CREATE TABLE IF NOT EXISTS CalendarEvent (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Notes TEXT, StartTimeUtc DATETIME, EndTimeUtc DATETIME, Recurrence TEXT);
CREATE TABLE IF NOT EXISTS Cookie (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, CookieKey TEXT, Value TEXT, Host TEXT, AccessCount INTEGER, CreationDate DATETIME, ExpireDate DATETIME, ExpireDateLocal DATETIME, LastVisitDate DATETIME, ModifiedDate DATETIME, ModifiedDateLocal DATETIME);
CREATE TABLE IF NOT EXISTS CreditCard (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Account TEXT, Address TEXT, CardName TEXT, CardNumber TEXT, Cardholder TEXT, CreatedDateUtc DATETIME, Cvv TEXT, ExpirationDateUtc DATETIME);
CREATE TABLE IF NOT EXISTS DbFile (Id INTEGER PRIMARY KEY, ParentId INTEGER, MailId INTEGER, ConversationId INTEGER, ContactId INTEGER, NoteEntryId INTEGER, ProfileId INTEGER, FileSizeInBytes INTEGER, FileName TEXT, DirectoryName TEXT, FileType TEXT, ArtifactFileMode INTEGER, FileCreationTime DATETIME, FileModificationTime DATETIME, FileAccessTime DATETIME, ArtifactPath TEXT);
CREATE TABLE IF NOT EXISTS DownloadedFile (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Link TEXT, Name TEXT, RefererUrl TEXT, Size INTEGER, StartTimeUtc DATETIME, EndTimeUtc DATETIME, Target TEXT);
CREATE TABLE IF NOT EXISTS Favorite (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Link TEXT, Name TEXT, CreateTime DATETIME, LastAccessedTime DATETIME);
CREATE TABLE IF NOT EXISTS FormValue (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, FieldName TEXT, FieldValue TEXT, AccessCount INTEGER, CreationTimeUtc DATETIME, LastAccessTimeUtc DATETIME);
CREATE TABLE IF NOT EXISTS InstalledApplication (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Account TEXT, Name TEXT, Title TEXT, Version TEXT, TimeUtc DATETIME);
CREATE TABLE IF NOT EXISTS NoteEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Title TEXT, Body TEXT, CreationDateUtc DATETIME, ModificationDateUtc DATETIME, AttachmentCount INTEGER, GeolocationDataId INTEGER);
CREATE TABLE IF NOT EXISTS NotificationArtifact (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, DateUtc DATETIME, ExpireDateUtc DATETIME, LaunchArgument TEXT, PathsToPictures TEXT, Tag TEXT, Text TEXT);
CREATE TABLE IF NOT EXISTS Payment (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Account TEXT, Amount TEXT, Name TEXT, Provider TEXT);
CREATE TABLE IF NOT EXISTS SmsEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, ContactId TEXT, Text TEXT, TimeUtc DATETIME, IsSent INTEGER, Account TEXT, FromUin TEXT, ToUin TEXT);
CREATE TABLE IF NOT EXISTS TopSites (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Title TEXT, Url TEXT, UrlCategory INTEGER);
CREATE TABLE IF NOT EXISTS TypedUrl (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Link TEXT, SearchTerm TEXT, Typed INTEGER);
CREATE TABLE IF NOT EXISTS VoiceMailEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Account TEXT, ContactId TEXT, Duration INTEGER, FromUin TEXT, ToUin TEXT, TimeUtc DATETIME);
CREATE TABLE IF NOT EXISTS Conversation (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, ContactId INTEGER, FromUin TEXT, ToUin TEXT, Text TEXT, UtcTime DATETIME, LocalTime DATETIME, Sent INTEGER, IsDeleted INTEGER, AttachmentCount INTEGER);
CREATE TABLE IF NOT EXISTS Contact (Id INTEGER PRIMARY KEY, ProfileId INTEGER, ArtifactPath TEXT, Uin TEXT, FirstName TEXT, LastName TEXT, Nick TEXT, Email TEXT, Phone1 TEXT, Phone2 TEXT, PhoneHome TEXT, PhoneOffice TEXT, Mood TEXT, About TEXT, LastUsedTimestamp DATETIME, ProfileTimestamp DATETIME, LastOnlineTimestamp DATETIME, MoodTimestamp DATETIME, AuthRequestTimestamp DATETIME, AuthRequestReceivedTimestamp DATETIME, AuthRequestSentTimestamp DATETIME, AvatarTimestamp DATETIME, RegistrationTime DATETIME);
PRAGMA user_version = 8052241;
