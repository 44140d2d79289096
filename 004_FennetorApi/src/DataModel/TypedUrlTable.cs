/*
 * Reads TypedUrl rows from the cases database and turns each into a ParsedObject of abstraction
 * type TypedUrl. ProcessData returns all rows for CurrentProfile, and FindParsedObject returns one
 * row by id. Both paths format a query from itemCoreQuery, stream it through the base GetObjects
 * and build objects with CreateTypedUrl. CreateTypedUrl resolves the row's profile through the
 * base class cache.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class TypedUrlTable : Table
    {
        public TypedUrlTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get
            {
                return "TypedUrl";
            }
        }

        private const string itemCoreQuery = "SELECT * FROM TypedUrl WHERE {0}";

        /// <summary>
        /// The escaped braces leave a {0} slot, giving "SELECT * FROM TypedUrl WHERE ProfileId =
        /// {0}"; a profile id of 7 then gives "... WHERE ProfileId = 7".
        /// </summary>
        private static readonly string itemQuery = string.Format(itemCoreQuery, $"ProfileId = {{0}}");

        /// <summary>
        /// FileType comes from the DataTypeInfoId of the row's profile, so each row costs a profile
        /// lookup unless that profile is already cached. The Link, Typed and SearchTerm columns map
        /// to the URL, typed value and search term fields.
        /// </summary>
        private static ParsedObject CreateTypedUrl(DbDataReader reader, Table table)
        {
            var profileId = reader.GetIntValue("ProfileId");
            var profInfo = table.GetProfileById(profileId);
            var result = new ParsedObject() { FileType = SupportedDataTypes.GetAnalyzersById(profInfo.DataTypeInfoId) };
            result.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            result.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.TypedUrl);
            result.AddProperty(Fields.ContainerId, profileId);
            result.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            result.AddProperty(Fields.UrlLink, reader.GetTypedValue<string>("Link"));
            result.AddProperty(Fields.UrlTypedValue, reader.GetTypedValue<string>("Typed"));
            result.AddProperty(Fields.UrlSearchTerm, reader.GetTypedValue<string>("SearchTerm"));
            return result;
        }

        /// <summary>
        /// Only TypedUrl ids are looked up here: id 42 queries "WHERE Id = 42" and returns the
        /// first row, or null if there is none. Any other abstraction type returns null without a
        /// query.
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            if (abstractTypeId == KeyAbstractionType.TypedUrl)
            {
                return this.GetObjects(string.Format(itemCoreQuery, $"Id = {id}"), (reader) => CreateTypedUrl(reader, this)).FirstOrDefault();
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
            foreach (var obj in GetObjects(string.Format(TypedUrlTable.itemQuery, CurrentProfile.Id), reader => CreateTypedUrl(reader, this)))
            {
                yield return obj;
            }
        }
    }
}
