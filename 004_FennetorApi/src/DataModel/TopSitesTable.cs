/*
 * Reads TopSites rows from the cases database and turns each into a ParsedObject of abstraction
 * type TopSite. ProcessData returns all rows for CurrentProfile, and FindParsedObject returns one
 * row by id. Both paths format a query from itemCoreQuery, stream it through the base GetObjects
 * and build objects with CreateTopSite. CreateTopSite resolves the row's profile through the base
 * class cache.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class TopSitesTable : Table
    {
        public TopSitesTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get
            {
                return "TopSites";
            }
        }

        private const string itemCoreQuery = "SELECT * FROM TopSites WHERE {0}";

        /// <summary>
        /// The escaped braces leave a {0} slot, giving "SELECT * FROM TopSites WHERE ProfileId =
        /// {0}"; a profile id of 7 then gives "... WHERE ProfileId = 7".
        /// </summary>
        private static readonly string itemQuery = string.Format(itemCoreQuery, $"ProfileId = {{0}}");

        /// <summary>
        /// FileType comes from the DataTypeInfoId of the row's profile, so each row costs a profile
        /// lookup unless that profile is already cached. UrlCategory is stored as an int and cast
        /// to the enum.
        /// </summary>
        private static ParsedObject CreateTopSite(DbDataReader reader, Table table)
        {
            var profileId = reader.GetIntValue("ProfileId");
            var profInfo = table.GetProfileById(profileId);
            var result = new ParsedObject() { FileType = SupportedDataTypes.GetAnalyzersById(profInfo.DataTypeInfoId) };
            result.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            result.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.TopSite);
            result.AddProperty(Fields.ContainerId, profileId);
            result.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            result.AddProperty(Fields.UrlLink, reader.GetTypedValue<string>("Url"));
            result.AddProperty(Fields.TopSiteTitle, reader.GetTypedValue<string>("Title"));
            result.AddProperty(Fields.UrlCategory, (UrlCategory)reader.GetIntValue("UrlCategory"));
            return result;
        }

        /// <summary>
        /// Only TopSite ids are looked up here: id 42 queries "WHERE Id = 42" and returns the first
        /// row, or null if there is none. Any other abstraction type returns null without a query.
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            if (abstractTypeId == KeyAbstractionType.TopSite)
            {
                return this.GetObjects(string.Format(itemCoreQuery, $"Id = {id}"), (reader) => CreateTopSite(reader, this)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// As an iterator, this reads CurrentProfile when enumeration starts, not when the method
        /// is called. With no profile set, it yields nothing.
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            if (CurrentProfile == null)
            {
                yield break;
            }
            foreach (var obj in GetObjects(string.Format(TopSitesTable.itemQuery, CurrentProfile.Id), reader => CreateTopSite(reader, this)))
            {
                yield return obj;
            }
        }
    }
}
