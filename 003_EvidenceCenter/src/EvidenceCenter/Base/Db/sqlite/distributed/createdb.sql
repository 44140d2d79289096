-- distributed.tasks.db (DistributedTasksDatabaseInstance): the queue tables it empties. It keeps no
-- write timestamps. distributed.tasks.db.dat is this script run on an empty database.

CREATE TABLE PostProcessorQueue (Id INTEGER PRIMARY KEY);

CREATE TABLE ContactCalculationQueueItem (Id INTEGER PRIMARY KEY);

CREATE TABLE EntityCalculationQueue (Id INTEGER PRIMARY KEY);

-- Trial flag of the store (DatabaseInstance.MarkAsTrial / IsTrial).
CREATE TABLE RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

-- Schema version read by SqliteDatabaseInstance.Version; it is the version the last upgrade script
-- of this store reaches, and each new upgrade script must set it to the version it reaches.
CREATE TABLE DbVersion (Major INTEGER NOT NULL, Minor INTEGER NOT NULL, Build INTEGER NOT NULL);
INSERT INTO DbVersion (Major, Minor, Build) VALUES (7, 6, 1667);
