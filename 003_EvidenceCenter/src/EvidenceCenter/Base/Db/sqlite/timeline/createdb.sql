-- timeline.db (TimelineDatabaseInstance): no query of the code reads a table of its own here, and it
-- keeps no write timestamps. timeline.db.dat is this script run on an empty database.

-- Trial flag of the store (DatabaseInstance.MarkAsTrial / IsTrial).
CREATE TABLE RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

-- Schema version read by SqliteDatabaseInstance.Version; it is the version the last upgrade script
-- of this store reaches, and each new upgrade script must set it to the version it reaches.
CREATE TABLE DbVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Build INTEGER NOT NULL);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (7, 6, 1655);
