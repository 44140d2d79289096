using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    /// <summary>
    /// Represents favorite table
    /// </summary>
    internal sealed class FavoriteTable : Table
    {
        /// <summary>
        /// Simple query for favorite
        /// </summary>
        private const string itemCoreQuery = @"SELECT * FROM Favorite WHERE {0}";

        /// <summary>
        /// Query to get favorite of profile
        /// </summary>
        private static readonly string itemQuery
            = string.Format(itemCoreQuery, "ProfileId = {0}");

        /// <summary>
        /// Creator to make parsed object of reader data
        /// </summary>
        private static ParsedObject CreateFavorite(DbDataReader reader, Table table)
        {
            // get profile to analyze type
            var profileId = reader.GetIntValue("ProfileId");
            // The profile is fetched for each row so the analyzer set for FileType matches the
            // data type of the profile that owns the bookmark.
            var profile = table.GetProfileById(profileId);

            // FileType comes from the owning profile's data type, as in the other browser tables.
            var po = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };
            po.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            po.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.FavoriteWebSite);
            // ContainerId holds the owning profile id so the bookmark can be grouped under its
            // profile.
            po.AddProperty(Fields.ContainerId, profileId);
            po.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            po.AddProperty(Fields.UrlLink, reader.GetTypedValue<string>("Link"));
            po.AddProperty(Fields.FavoriteName, reader.GetTypedValue<string>("Name"));
            po.AddProperty(Fields.FavoriteCreateTime, reader.GetDateTimeUtcValue("CreateTime"));
            po.AddProperty(Fields.FavoriteLastAccessedTime, reader.GetDateTimeUtcValue("LastAccessedTime"));
            return po;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FavoriteTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        /// <summary>
        /// Table name
        /// </summary>
        public override string TableName
        {
            get { return "Favorite"; }
        }

        /// <summary>
        /// Find favorite by id and type id
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Only the FavoriteWebSite type is served; the id lookup does not filter by the
            // current profile.
            if (abstractTypeId == KeyAbstractionType.FavoriteWebSite)
                return GetObjects(string.Format(itemCoreQuery, string.Format("Id = {0}", id)), r => CreateFavorite(r, this)).
                    FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Process favorites in table
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            // With no profile selected the enumeration is empty; the check is deferred until the
            // sequence is enumerated.
            if (CurrentProfile == null)
                yield break;

            // The listing is restricted to bookmarks of the current profile.
            foreach (var po in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => CreateFavorite(r, this)))
                yield return po;
        }
    }
}
