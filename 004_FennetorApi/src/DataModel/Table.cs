/*
 * Reads rows of a table from the cases database and turns them into ParsedObject values; each
 * subclass supplies the table name, the row mapping and the queries. GetNextProfile picks a
 * profile that has rows in the table and is not yet processed. With CurrentProfile set, a
 * subclass's ProcessData streams that profile's rows through GetObjects, which tags every object
 * with the table name. TableReader wraps one command and its reader, and a failed query becomes a
 * reader with no rows. Row mappers resolve profile details through GetProfileById, whose
 * per-instance cache they share.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal abstract class Table
    {
        /// <summary>
        /// Number of parent ids put into one attachment query by GetAttachments.
        /// </summary>
        private const int chunkSize = 100;

        private DbConnection casesDbConnection;

        protected string CaseDataDirectory { get; private set; }

        public abstract string TableName { get; }

        public virtual Profile CurrentProfile { get; set; }

        /// <summary>
        /// Per-instance memo of profile lookups by id. A missing profile is stored as null, so
        /// later lookups of the same id also skip the database.
        /// </summary>
        private ConcurrentDictionary<int, Profile> ProfileCache { get; } = new ConcurrentDictionary<int, Profile>();

        protected Table(DbConnection casesDbConnection, string caseDataDirectory)
        {
            this.casesDbConnection = casesDbConnection;
            this.CaseDataDirectory = caseDataDirectory;
        }

        protected TableReader GetCasesDbReader(string query)
        {
            return GetReader(casesDbConnection, query);
        }

        protected static TableReader GetReader(DbConnection dbConnection, string query, params object[] parameters)
        {
            return TableReader.Create(dbConnection, query, parameters);
        }

        public abstract IEnumerable<ParsedObject> ProcessData();

        public abstract ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId);

        /// <summary>
        /// Runs its query on every read, so callers always get a fresh list. The list holds one
        /// Profile per distinct ProfileId and DataTypeInfoId pair that has rows in this table and
        /// whose profile status is 2 or 3.
        /// </summary>
        protected virtual IList<Profile> ExtractedContainers
        {
            get
            {
                Func<DbDataReader, Profile> objCreator = (reader) =>
                {
                    var profileId = reader.GetIntValue("ProfileId");
                    var dataTypeInfoId = reader.GetIntValue("DataTypeInfoId");
                    return new Profile(profileId, dataTypeInfoId);
                };

                using (var reader = this.GetCasesDbReader($@"SELECT DISTINCT {TableName}.ProfileId, Profile.DataTypeInfoId 
              FROM {TableName} 
              JOIN Profile ON Profile.Id = {TableName}.ProfileId 
              WHERE Profile.Status = 2 OR Profile.Status = 3"))
                {
                    var result = new List<Profile>();
                    Profile id;
                    while (reader.GetNextValue(objCreator, out id))
                    {
                        result.Add(id);
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Checks the cache first, then queries Profile by id; the first matching row wins and no
        /// row gives null. If two threads race, GetOrAdd keeps whichever value reached the cache
        /// first.
        /// </summary>
        internal Profile GetProfileById(int profileId)
        {
            Profile profInfo;
            if (this.ProfileCache.TryGetValue(profileId, out profInfo))
            {
                return profInfo;
            }

            Func<DbDataReader, Profile> objCreator = reader =>
            {
                var profId = reader.GetIntValue("Id");
                var dataTypeInfoId = reader.GetIntValue("DataTypeInfoId");
                return new Profile(profId, dataTypeInfoId);
            };
            using (var reader = this.GetCasesDbReader($"SELECT Id, DataTypeInfoId FROM Profile WHERE Id = {profileId}"))
            {
                if (!reader.GetNextValue(objCreator, out profInfo))
                {
                    profInfo = null;
                }
                return this.ProfileCache.GetOrAdd(profileId, profInfo);
            }
        }

        /// <summary>
        /// Returns the first profile from ExtractedContainers that is not in processedProfileIds,
        /// using Profile's default equality. Returns null when the table has no profiles or all of
        /// them are processed.
        /// </summary>
        public Profile GetNextProfile(IList<Profile> processedProfileIds)
        {
            var allProfileIds = this.ExtractedContainers;
            if (!allProfileIds.Any())
            {
                return null;
            }

            return allProfileIds.Except(processedProfileIds).FirstOrDefault();
        }

        protected IEnumerable<ParsedObject> GetObjects(string query, Func<DbDataReader, ParsedObject> transformation, params object[] parameters)
        {
            return GetObjects(this, this.casesDbConnection, query, transformation, parameters);
        }

        /// <summary>
        /// As an iterator, this opens the reader only on first enumeration. The reader is disposed
        /// when enumeration ends or the enumerator is disposed, for example by FirstOrDefault after
        /// one item. Every object gets the owning table's TableName as a property.
        /// </summary>
        protected static IEnumerable<ParsedObject> GetObjects(Table table, DbConnection connection, string query, Func<DbDataReader, ParsedObject> transformation, params object[] parameters)
        {
            using (var reader = Table.GetReader(connection, query, parameters))
            {
                ParsedObject obj;
                while (reader.GetNextValue(transformation, out obj))
                {
                    obj.AddProperty(Fields.TableName, table.TableName);
                    yield return obj;
                }
            }
        }

        public virtual IEnumerable<ParsedObject> TopObjects()
        {
            return ProcessData();
        }

        /// <summary>
        /// Splits parentIds into chunks of chunkSize and fills the {0} slot of queryPattern with
        /// each chunk as a comma-separated list. For example, 250 ids give queries for the ids at
        /// 0-99, 100-199 and 200-249, where the last size is Math.Min(50, 100) = 50. An empty list
        /// runs no query.
        /// </summary>
        protected static IEnumerable<ParsedObject> GetAttachments(DbFileTable attachmentsTable, string queryPattern, List<int> parentIds)
        {
            for (int i = 0; i < parentIds.Count; i += Table.chunkSize)
            {
                var size = Math.Min(parentIds.Count - i, Table.chunkSize);
                var ids = parentIds.GetRange(i, size);
                var query = string.Format(queryPattern, string.Join(", ", ids));
                foreach (var obj in attachmentsTable.ProcessData(query))
                {
                    yield return obj;
                }
            }
        }

        /// <summary>
        /// Owns one command and its data reader for a single query; dispose it to release both.
        /// </summary>
        protected class TableReader : IDisposable
        {
            private DbCommand dbCommand;

            private DbDataReader reader;

            /// <summary>
            /// Leaves the command and reader null, so GetNextValue returns false at once and
            /// Dispose releases nothing.
            /// </summary>
            private TableReader()
            {
            }

            private TableReader(DbConnection dbConnection, string query, object[] parameters)
            {
                this.dbCommand = dbConnection.CreateCommand();
                this.dbCommand.CommandText = query;
                // The values fill the query's @p0, @p1, ... in order.
                for (int i = 0; i < parameters.Length; i++)
                {
                    var parameter = this.dbCommand.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = parameters[i];
                    this.dbCommand.Parameters.Add(parameter);
                }
                this.reader = this.dbCommand.ExecuteReader();
            }

            /// <summary>
            /// Any failure to create the command or run the query is caught and turns into a
            /// reader without rows instead of an exception.
            /// </summary>
            public static TableReader Create(DbConnection dbConnection, string query, params object[] parameters)
            {
                try
                {
                    return new TableReader(dbConnection, query, parameters);
                }
                catch
                {
                    return new TableReader();
                }
            }

            /// <summary>
            /// Advances one row and builds the value from it with objCreator. Returns false with
            /// the default value when there is no reader or no rows are left.
            /// </summary>
            public bool GetNextValue<T>(Func<DbDataReader, T> objCreator, out T value)
            {
                var res = reader != null && reader.Read();
                if (!res)
                {
                    value = default(T);
                    return false;
                }

                value = objCreator.Invoke(reader);
                return true;
            }


            /// <summary>
            /// Closes and disposes the reader before the command, then clears both fields so a
            /// second Dispose is harmless.
            /// </summary>
            public void Dispose()
            {
                using (this.dbCommand)
                using (this.reader)
                {
                    this.reader?.Close();
                }
                this.dbCommand = null;
                this.reader = null;
            }
        }
    }
}
