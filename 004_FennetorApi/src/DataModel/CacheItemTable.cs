/*
 * Reads rows of the CacheItem table into ParsedObject entries. ProcessData streams the current
 * profile's rows and FindParsedObject fetches one row by Id. Both build SQL from one template and
 * pass each reader row to CreateCacheItemEntry, which looks up the row's profile through the table
 * to set the file type, then copies the columns into fields.
 */
using System.Data.Common;
using System.Linq;
using Fennetor.Core.Enumeration;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class CacheItemTable : Table
    {
        /// <summary>
        /// The {0} slot takes a whole WHERE condition, not a value.
        /// </summary>
        private const string selectQuery = "SELECT * FROM CacheItem WHERE {0}";
        private const KeyAbstractionType cacheItemAbstractTypeId = KeyAbstractionType.CacheItem;

        public CacheItemTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get { return "CacheItem"; }
        }

        /// <summary>
        /// Format does not reparse inserted text, so the inner {0} survives as "SELECT * FROM
        /// CacheItem WHERE ProfileId = {0}"; ProcessData formats it again, so profile 7 gives "...
        /// WHERE ProfileId = 7".
        /// </summary>
        private string cacheItemsQuery
        {
            get { return string.Format(selectQuery, "ProfileId = {0}"); }
        }

        /// <summary>
        /// Same two-stage formatting, keyed by row Id.
        /// </summary>
        private string oneItemByIdQuery
        {
            get { return string.Format(selectQuery, "Id = {0}"); }
        }

        /// <summary>
        /// The profile lookup comes first because FileType comes from the profile's data type, not
        /// from the row.
        /// </summary>
        private static ParsedObject CreateCacheItemEntry(DbDataReader reader, Table table)
        {
            var profileId = reader.GetIntValue("ProfileId");
            Profile profile = table.GetProfileById(profileId);
            var entries = new ParsedObject { FileType = profile.DataTypeInfoId.GetAnalyzersById() };
            entries.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            // The row's ProfileId becomes the container id, linking the entry to its profile.
            entries.AddProperty(Fields.ContainerId, profileId);
            entries.AddProperty(Fields.AbstractTypeId, cacheItemAbstractTypeId);

            entries.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            entries.AddProperty(Fields.UrlLink, reader.GetTypedValue<string>("Link"));
            entries.AddProperty(Fields.CacheFilePath, reader.GetTypedValue<string>("CacheFilePath"));
            entries.AddProperty(Fields.CacheLocationData, reader.GetTypedValue<string>("LocationData"));
            entries.AddProperty(Fields.UrlHttpHeaders, reader.GetTypedValue<string>("HttpHeaders"));
            entries.AddProperty(Fields.CacheMimeType, reader.GetTypedValue<string>("MimeType"));
            // Related files share one newline-separated column, and AddProperty is called once per
            // non-empty line: "a\n\nb" adds "a" and "b", while a null or empty column adds none.
            var relatedFiles = reader.GetTypedValue<string>("RelatedFilesString");
            if (!string.IsNullOrEmpty(relatedFiles))
            {
                foreach (var relatedFile in relatedFiles.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    entries.AddProperty(Fields.CacheRelatedFile, relatedFile);
                }
            }
            entries.AddProperty(Fields.UrlAccessCount, reader.GetTypedValue<string>("AccessCount"));

            // Each timestamp is read twice: UTC columns through GetDateTimeUtcValue here, and
            // local columns below as plain DateTime values.
            entries.AddProperty(Fields.CacheAccessedDateUtc, reader.GetDateTimeUtcValue("AccessedDateUtc"));
            entries.AddProperty(Fields.CacheCreationDateUtc, reader.GetDateTimeUtcValue("CreationDateUtc"));
            entries.AddProperty(Fields.CacheModifiedDateUtc, reader.GetDateTimeUtcValue("ModifiedDateUtc"));
            entries.AddProperty(Fields.CacheExpiredDateUtc, reader.GetDateTimeUtcValue("ExpiredDateUtc"));
            entries.AddProperty(Fields.CacheSyncDateUtc, reader.GetDateTimeUtcValue("SyncDateUtc"));
            entries.AddProperty(Fields.CacheAccessedDateLocal, reader.GetTypedValue<System.DateTime>("AccessedDateLocal"));
            entries.AddProperty(Fields.CacheCreationDateLocal, reader.GetTypedValue<System.DateTime>("CreationDateLocal"));
            entries.AddProperty(Fields.CacheModifiedDateLocal, reader.GetTypedValue<System.DateTime>("ModifiedDateLocal"));
            entries.AddProperty(Fields.CacheExpiredDateLocal, reader.GetTypedValue<System.DateTime>("ExpiredDateLocal"));
            entries.AddProperty(Fields.CacheSyncDateLocal, reader.GetTypedValue<System.DateTime>("SyncDateLocal"));
            return entries;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Returns the first matching row, or null when no row has this id.
            return GetObjects(string.Format(this.oneItemByIdQuery, id), r => CreateCacheItemEntry(r, this)).FirstOrDefault();
        }

        public override System.Collections.Generic.IEnumerable<ParsedObject> ProcessData()
        {
            // This is an iterator, so the check runs on first enumeration, not at the call; with
            // no current profile the sequence is empty.
            if (CurrentProfile == null) 
            {
                yield break;
            }


            foreach (var bookmark in GetObjects(string.Format(this.cacheItemsQuery, CurrentProfile.Id), r => CreateCacheItemEntry(r, this)))
            {
                yield return bookmark;
            }
        }
    }
}
