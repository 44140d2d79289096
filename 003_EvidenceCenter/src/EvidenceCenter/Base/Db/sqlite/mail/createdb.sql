-- mail.db (MailDatabaseInstance): mail folders and mails read by the Fennetor.Api readers.
-- mail.db.dat is this script run on an empty database.

CREATE TABLE MailFolder (Id INTEGER PRIMARY KEY, DisplayName TEXT, ParentFolderId INTEGER NOT NULL DEFAULT 0, ProfileId INTEGER NOT NULL);

CREATE TABLE Mail (Id INTEGER PRIMARY KEY, MailFolderId INTEGER NOT NULL, Subject TEXT, Importance INTEGER, Sender TEXT, Receiver TEXT,
  EMailHeader TEXT, BCCAddress TEXT, CCAddress TEXT, SendToAddress TEXT, UtcTime DATETIME, SenderDate DATETIME, PlainText TEXT,
  RtfText TEXT, HTMLText TEXT, ArtifactPath TEXT, AttachmentCount INTEGER);

-- Last write of each case (UTC ticks), kept by DatabaseInstance.WriteTimeStamp.
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER NOT NULL, Timestamp INTEGER NOT NULL);

-- Trial flag of the store (DatabaseInstance.MarkAsTrial / IsTrial).
CREATE TABLE RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

-- Schema version read by SqliteDatabaseInstance.Version; it is the version the last upgrade script
-- of this store reaches, and each new upgrade script must set it to the version it reaches.
CREATE TABLE DbVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Build INTEGER NOT NULL);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (8, 4, 2056);
