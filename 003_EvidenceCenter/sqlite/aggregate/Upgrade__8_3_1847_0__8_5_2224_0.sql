-- Schema of aggregatedata.db at version 8.5.2224, in its plainest working form. A new store starts empty
-- (PRAGMA user_version 0) and runs every listed upgrade script found here; this is the only one
-- shipped, so it creates the tables that the code's own queries and the Fennetor.Api readers use
-- (IF NOT EXISTS, so an older store keeps its data) and stamps the version
-- (Major * 1000000 + Minor * 10000 + Build), which SqliteDatabaseInstance.Version reads back.
CREATE TABLE IF NOT EXISTS TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);
CREATE TABLE IF NOT EXISTS BrowserCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, KeyAbstractionType INTEGER, Count INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS CarvedDataCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ProfileId INTEGER, DataProfileType INTEGER, Count INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS ContactConversationCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ContactId INTEGER, ProfileId INTEGER, DiskId INTEGER, Count INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS GeneralCount (Id INTEGER PRIMARY KEY, PrimaryId INTEGER, SecondaryId INTEGER, Timestamp INTEGER, Count INTEGER, ProfileId INTEGER, DiskId INTEGER);
CREATE TABLE IF NOT EXISTS MailCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ProfileId INTEGER, DiskId INTEGER, MailFolderId INTEGER, Count INTEGER, MailCountRecursive INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS MetadataFilterCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, ContactId INTEGER, MailFolderId INTEGER, Count INTEGER, Timestamp INTEGER, MetadataValue TEXT, MetadataDbField TEXT, FileTypeId INTEGER, ArtifactTypeId INTEGER);
CREATE TABLE IF NOT EXISTS OverviewCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, OverviewTypeId INTEGER, OverviewTypeId2 INTEGER, Count INTEGER, CountRec INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS ProfileCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, DiskId INTEGER, ProfileId INTEGER, Count INTEGER, FileCount INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS RegistryCount (Id INTEGER PRIMARY KEY, CaseId INTEGER, ProfileId INTEGER, DiskId INTEGER, RegistryArtifactId INTEGER, ItemsCount INTEGER, ItemsCountRecursive INTEGER, ArtifactCountRecursive INTEGER, ArtifactCount INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS ContactStatistics (Id INTEGER PRIMARY KEY, ContactId INTEGER, ConnectionsToAllCount INTEGER, ConnectionsToAllStartTime DATETIME, ConnectionsToAllEndTime DATETIME, ProfileId INTEGER, DiskId INTEGER);
CREATE TABLE IF NOT EXISTS ContactConnectionStatistics (Id INTEGER PRIMARY KEY, ContactFromId INTEGER, ContactToId INTEGER, ConnectionType INTEGER, ConnectionsCount INTEGER, ConnectionsStartTime DATETIME, ConnectionsEndTime DATETIME, ProfileId INTEGER, DiskId INTEGER);
PRAGMA user_version = 8052224;
