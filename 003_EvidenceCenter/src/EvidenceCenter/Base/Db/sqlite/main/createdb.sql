-- cases.db (CasesDatabaseInstance, CommonDatabaseInstance): the tables the Fennetor.Api readers and
-- the Db layer query. dump.dat is this script run on an empty database.

CREATE TABLE Profile (Id INTEGER PRIMARY KEY, DataTypeInfoId INTEGER NOT NULL, Status INTEGER NOT NULL DEFAULT 0);

CREATE TABLE GeolocationData (Id INTEGER PRIMARY KEY, Latitude REAL, Longitude REAL);

CREATE TABLE Url (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Directory TEXT, UrlFile TEXT,
  Link TEXT, PageName TEXT, HostName TEXT, HttpHeaders TEXT, UserName TEXT, FirstVisitTime DATETIME, LastVisitTime DATETIME,
  FirstVisitTimeLocal DATETIME, LastVisitTimeLocal DATETIME, ExpireTime DATETIME, SyncTime DATETIME, Referrer TEXT,
  PageContent TEXT, SearchTerm TEXT, AccessCount INTEGER, UrlCategory INTEGER, SearchEngineType INTEGER, GeolocationDataId INTEGER);

CREATE TABLE CacheItem (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Link TEXT, CacheFilePath TEXT,
  LocationData TEXT, HttpHeaders TEXT, MimeType TEXT, RelatedFilesString TEXT, AccessCount INTEGER,
  AccessedDateUtc DATETIME, AccessedDateLocal DATETIME, CreationDateUtc DATETIME, CreationDateLocal DATETIME,
  ModifiedDateUtc DATETIME, ModifiedDateLocal DATETIME, ExpiredDateUtc DATETIME, ExpiredDateLocal DATETIME,
  SyncDateUtc DATETIME, SyncDateLocal DATETIME);

CREATE TABLE CallEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Duration INTEGER, TimeUtc DATETIME,
  FromUin TEXT, ToUin TEXT);

CREATE TABLE CalendarEvent (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Notes TEXT,
  StartTimeUtc DATETIME, EndTimeUtc DATETIME, Recurrence BOOLEAN);

CREATE TABLE Cookie (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, CookieKey TEXT, Value TEXT, Host TEXT,
  AccessCount INTEGER, CreationDate DATETIME, ExpireDate DATETIME, ExpireDateLocal DATETIME, LastVisitDate DATETIME,
  ModifiedDate DATETIME, ModifiedDateLocal DATETIME);

CREATE TABLE CreditCard (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Account TEXT, Address TEXT,
  CardName TEXT, CardNumber TEXT, Cardholder TEXT, CreatedDateUtc DATETIME, Cvv TEXT, ExpirationDateUtc DATETIME);

CREATE TABLE DbFile (Id INTEGER PRIMARY KEY, ParentId INTEGER, MailId INTEGER, ConversationId INTEGER, ContactId INTEGER,
  NoteEntryId INTEGER, ProfileId INTEGER, FileSizeInBytes INTEGER, FileName TEXT, DirectoryName TEXT, FileType TEXT,
  ArtifactFileMode INTEGER, FileCreationTime DATETIME, FileModificationTime DATETIME, FileAccessTime DATETIME, ArtifactPath TEXT);

CREATE TABLE DownloadedFile (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Link TEXT, Name TEXT,
  RefererUrl TEXT, Size INTEGER, StartTimeUtc DATETIME, EndTimeUtc DATETIME, Target TEXT);

CREATE TABLE Favorite (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Link TEXT, Name TEXT,
  CreateTime DATETIME, LastAccessedTime DATETIME);

CREATE TABLE FormValue (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, FieldName TEXT, FieldValue TEXT,
  AccessCount INTEGER, CreationTimeUtc DATETIME, LastAccessTimeUtc DATETIME);

CREATE TABLE InstalledApplication (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Account TEXT, Name TEXT,
  Title TEXT, Version TEXT, TimeUtc DATETIME);

CREATE TABLE NoteEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Title TEXT, Body TEXT,
  CreationDateUtc DATETIME, ModificationDateUtc DATETIME, AttachmentCount INTEGER, GeolocationDataId INTEGER);

CREATE TABLE NotificationArtifact (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, DateUtc DATETIME,
  ExpireDateUtc DATETIME, LaunchArgument TEXT, PathsToPictures TEXT, Tag TEXT, Text TEXT);

CREATE TABLE Payment (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Account TEXT, Amount TEXT, Name TEXT,
  Provider TEXT);

CREATE TABLE SmsEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, ContactId INTEGER, Text TEXT,
  TimeUtc DATETIME, IsSent BOOLEAN, Account TEXT, FromUin TEXT, ToUin TEXT);

CREATE TABLE TopSites (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Title TEXT, Url TEXT, UrlCategory INTEGER);

CREATE TABLE TypedUrl (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Link TEXT, SearchTerm TEXT, Typed INTEGER);

CREATE TABLE VoiceMailEntry (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Account TEXT, ContactId INTEGER,
  Duration INTEGER, FromUin TEXT, ToUin TEXT, TimeUtc DATETIME);

CREATE TABLE Conversation (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, ContactId INTEGER, FromUin TEXT,
  ToUin TEXT, Text TEXT, UtcTime DATETIME, LocalTime DATETIME, Sent BOOLEAN, IsDeleted BOOLEAN, AttachmentCount INTEGER);

CREATE TABLE Contact (Id INTEGER PRIMARY KEY, ProfileId INTEGER NOT NULL, ArtifactPath TEXT, Uin TEXT, FirstName TEXT, LastName TEXT,
  Nick TEXT, Email TEXT, Phone1 TEXT, Phone2 TEXT, PhoneHome TEXT, PhoneOffice TEXT, Mood TEXT, About TEXT,
  LastUsedTimestamp DATETIME, ProfileTimestamp DATETIME, LastOnlineTimestamp DATETIME, MoodTimestamp DATETIME,
  AuthRequestTimestamp DATETIME, AuthRequestReceivedTimestamp DATETIME, AuthRequestSentTimestamp DATETIME,
  AvatarTimestamp DATETIME, RegistrationTime DATETIME);

-- Picture metadata, read by the metadata filter of SqlQueryFormater.
CREATE TABLE MetaPropertyValue (Id INTEGER PRIMARY KEY, PictureId INTEGER, PropertyId INTEGER, DoubleValue REAL, IntValue INTEGER,
  StringValue TEXT, DateTimeValue DATETIME, BooleanValue BOOLEAN, LongValue INTEGER);

-- Last write of each case (UTC ticks), kept by DatabaseInstance.WriteTimeStamp.
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER NOT NULL, Timestamp INTEGER NOT NULL);

-- Trial flag of the store (DatabaseInstance.MarkAsTrial / IsTrial).
CREATE TABLE RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

-- Schema version read by SqliteDatabaseInstance.Version; it is the version the last upgrade script
-- of this store reaches, and each new upgrade script must set it to the version it reaches.
CREATE TABLE DbVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Build INTEGER NOT NULL);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (8, 5, 2241);
