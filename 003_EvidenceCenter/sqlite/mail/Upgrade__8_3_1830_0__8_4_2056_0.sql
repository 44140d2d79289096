-- Schema of mail.db at version 8.4.2056, in its plainest working form. A new store starts empty
-- (PRAGMA user_version 0) and runs every listed upgrade script found here; this is the only one
-- shipped, so it creates the tables that the code's own queries and the Fennetor.Api readers use
-- (IF NOT EXISTS, so an older store keeps its data) and stamps the version
-- (Major * 1000000 + Minor * 10000 + Build), which SqliteDatabaseInstance.Version reads back.
CREATE TABLE IF NOT EXISTS TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);
CREATE TABLE IF NOT EXISTS MailFolder (Id INTEGER PRIMARY KEY, DisplayName TEXT, ParentFolderId INTEGER, ProfileId INTEGER);
CREATE TABLE IF NOT EXISTS Mail (Id INTEGER PRIMARY KEY, MailFolderId INTEGER, Subject TEXT, Importance INTEGER, Sender TEXT, Receiver TEXT, EMailHeader TEXT, BCCAddress TEXT, CCAddress TEXT, SendToAddress TEXT, UtcTime DATETIME, SenderDate DATETIME, PlainText TEXT, RtfText TEXT, HTMLText TEXT, ArtifactPath TEXT, AttachmentCount INTEGER);
PRAGMA user_version = 8042056;
