-- Schema of timeline.db at version 7.6.1655, in its plainest working form. A new store starts empty
-- (PRAGMA user_version 0) and runs every listed upgrade script found here; this is the only one
-- shipped, so it creates the tables that the code's own queries and the Fennetor.Api readers use
-- (IF NOT EXISTS, so an older store keeps its data) and stamps the version
-- (Major * 1000000 + Minor * 10000 + Build), which SqliteDatabaseInstance.Version reads back.
CREATE TABLE IF NOT EXISTS TimeStamp (Id INTEGER PRIMARY KEY, CaseId INTEGER, Timestamp INTEGER);
CREATE TABLE IF NOT EXISTS RtlIntercommunicatePrc (DatabaseFBIStatus INTEGER);

PRAGMA user_version = 7061655;
