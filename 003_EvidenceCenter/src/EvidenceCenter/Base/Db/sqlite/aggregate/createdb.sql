-- aggregatedata.db (AggregateDatabaseInstance): the count tables of Db/Counts and the contact
-- statistics of Entities. aggregatedata.db.dat is this script run on an empty database.

CREATE TABLE BrowserCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, KeyAbstractionType INTEGER,
  Count INTEGER, Timestamp INTEGER);

CREATE TABLE CarvedDataCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ProfileId INTEGER, DataProfileType INTEGER, Count INTEGER,
  Timestamp INTEGER);

CREATE TABLE ContactConversationCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ContactId INTEGER, ProfileId INTEGER, DiskId INTEGER,
  Count INTEGER, Timestamp INTEGER);

CREATE TABLE GeneralCount (Id INTEGER PRIMARY KEY, PrimaryId INTEGER, SecondaryId INTEGER, Timestamp INTEGER, Count INTEGER,
  ProfileId INTEGER, DiskId INTEGER);

CREATE TABLE MailCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ProfileId INTEGER, DiskId INTEGER, MailFolderId INTEGER, Count INTEGER,
  MailCountRecursive INTEGER, Timestamp INTEGER);

CREATE TABLE MetadataFilterCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, ContactId INTEGER,
  MailFolderId INTEGER, Count INTEGER, Timestamp INTEGER, MetadataValue TEXT, MetadataDbField TEXT, FileTypeId INTEGER,
  ArtifactTypeId INTEGER);

CREATE TABLE OverviewCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, OverviewTypeId INTEGER,
  OverviewTypeId2 INTEGER, Count INTEGER, CountRec INTEGER, Timestamp INTEGER);

CREATE TABLE ProfileCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, Count INTEGER, FileCount INTEGER,
  Timestamp INTEGER);

CREATE TABLE RegistryCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ProfileId INTEGER, DiskId INTEGER, RegistryArtifactId INTEGER,
  ItemsCount INTEGER, ItemsCountRecursive INTEGER, ArtifactCountRecursive INTEGER, ArtifactCount INTEGER, Timestamp INTEGER);

CREATE TABLE ContactStatistics (Id INTEGER PRIMARY KEY, ContactId INTEGER, ConnectionsToAllCount INTEGER,
  ConnectionsToAllStartTime DATETIME, ConnectionsToAllEndTime DATETIME, ProfileId INTEGER, DiskId INTEGER);

CREATE TABLE ContactConnectionStatistics (Id INTEGER PRIMARY KEY, ContactFromId INTEGER, ContactToId INTEGER, ConnectionType INTEGER,
  ConnectionsCount INTEGER, ConnectionsStartTime DATETIME, ConnectionsEndTime DATETIME, ProfileId INTEGER, DiskId INTEGER);

-- Last write of each case (UTC ticks), kept by DatabaseInstance.WriteTimeStamp.
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER NOT NULL, Timestamp INTEGER NOT NULL);

-- Trial flag of the store (DatabaseInstance.MarkAsTrial / IsTrial).
CREATE TABLE RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

-- Schema version read by SqliteDatabaseInstance.Version; it is the version the last upgrade script
-- of this store reaches, and each new upgrade script must set it to the version it reaches.
CREATE TABLE DbVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Build INTEGER NOT NULL);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (8, 5, 2224);
