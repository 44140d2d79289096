-- carveddata.db (CarvedDataDatabaseInstance): no query of the code reads a table of its own here.
-- carveddata.db.dat is this script run on an empty database.

-- Last write of each case (UTC ticks), kept by DatabaseInstance.WriteTimeStamp.
CREATE TABLE TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER NOT NULL, Timestamp INTEGER NOT NULL);

-- Trial flag of the store (DatabaseInstance.MarkAsTrial / IsTrial).
CREATE TABLE RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

-- Schema version read by SqliteDatabaseInstance.Version; it is the version the last upgrade script
-- of this store reaches, and each new upgrade script must set it to the version it reaches.
CREATE TABLE DbVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Build INTEGER NOT NULL);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (8, 5, 2241);
