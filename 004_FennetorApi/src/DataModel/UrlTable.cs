/*
 * Reads rows from the Url table, left-joined with GeolocationData, and turns each row into a
 * ParsedObject tagged as a Url. Both entry points fill the WHERE clause of one shared query
 * template. ProcessData filters by the current profile and streams every match. FindParsedObject
 * filters by one row id and returns the first match or null. CreateUrl maps each column to a field
 * and looks up the row's profile to set the object's file type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Db;
using Fennetor.Api.Analyzers;

namespace Fennetor.Api.DataModel
{
    internal sealed class UrlTable : Table
    {
        #region Queries

        /// <summary>
        /// The clause put into {0} itself contains {0}, so the result still needs one more format
        /// call with the profile id; for profile 7 the WHERE becomes Url.ProfileId = 7.
        /// urlsCoreQuery is a const, so it is usable here even though it is declared below.
        /// </summary>
        private static readonly string urlsQuery = String.Format(urlsCoreQuery, "Url.ProfileId = {0}");

        /// <summary>
        /// Id, ProfileId and ArtifactPath are qualified with Url. because GeolocationData also has
        /// an Id column, as the join shows. The LEFT JOIN keeps URLs that have no geolocation row;
        /// their Latitude and Longitude come back null.
        /// </summary>
        private const string urlsCoreQuery = @"SELECT Url.Id, Url.ProfileId, Url.ArtifactPath, Directory, UrlFile, Link, PageName, HostName, HttpHeaders, UserName, FirstVisitTime, LastVisitTime, FirstVisitTimeLocal,
LastVisitTimeLocal, ExpireTime, SyncTime, Referrer, PageContent, SearchTerm, AccessCount, UrlCategory, SearchEngineType, Latitude, Longitude
            FROM Url 
            LEFT JOIN GeolocationData ON Url.GeolocationDataId = GeolocationData.Id 
            WHERE {0}";

        #endregion Queries

        public UrlTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        public override string TableName
        {
            get { return "Url"; }
        }

        /// <summary>
        /// Reads the row's ProfileId first and resolves it to a Profile through the given table.
        /// The profile's DataTypeInfoId, not any column of the row, decides which analyzers become
        /// FileType.
        /// </summary>
        private static ParsedObject CreateUrl(DbDataReader reader, Table table)
        {
            int profileId = reader.GetIntValue("ProfileId");
            Profile profile = table.GetProfileById(profileId);

            ParsedObject parsedObject = new ParsedObject();

            parsedObject.FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId);
            parsedObject.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            parsedObject.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.Url);
            parsedObject.AddProperty(Fields.ContainerId, profileId);
            parsedObject.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<String>("ArtifactPath"));
            parsedObject.AddProperty(Fields.UrlDirectory, reader.GetTypedValue<String>("Directory"));
            parsedObject.AddProperty(Fields.UrlFile, reader.GetTypedValue<String>("UrlFile"));
            parsedObject.AddProperty(Fields.UrlLink, reader.GetTypedValue<String>("Link"));
            parsedObject.AddProperty(Fields.UrlPageName, reader.GetTypedValue<String>("PageName"));
            parsedObject.AddProperty(Fields.UrlHostName, reader.GetTypedValue<String>("HostName"));
            parsedObject.AddProperty(Fields.UrlHttpHeaders, reader.GetTypedValue<String>("HttpHeaders"));
            parsedObject.AddProperty(Fields.UrlUserName, reader.GetTypedValue<String>("UserName"));
            parsedObject.AddProperty(Fields.UrlFirstVisitTime, reader.GetDateTimeUtcValue("FirstVisitTime"));
            parsedObject.AddProperty(Fields.UrlLastVisitTime, reader.GetDateTimeUtcValue("LastVisitTime"));
            // The local visit times are read as plain DateTime, unlike the UTC columns above,
            // which go through GetDateTimeUtcValue.
            parsedObject.AddProperty(Fields.UrlFirstVisitTimeLocal, reader.GetTypedValue<DateTime>("FirstVisitTimeLocal"));
            parsedObject.AddProperty(Fields.UrlLastVisitTimeLocal, reader.GetTypedValue<DateTime>("LastVisitTimeLocal"));
            parsedObject.AddProperty(Fields.UrlExpireTime, reader.GetDateTimeUtcValue("ExpireTime"));
            parsedObject.AddProperty(Fields.UrlSyncTime, reader.GetDateTimeUtcValue("SyncTime"));
            parsedObject.AddProperty(Fields.UrlReferrer, reader.GetTypedValue<String>("Referrer"));
            parsedObject.AddProperty(Fields.UrlPageContent, reader.GetTypedValue<String>("PageContent"));
            parsedObject.AddProperty(Fields.UrlSearchTerm, reader.GetTypedValue<String>("SearchTerm"));
            parsedObject.AddProperty(Fields.UrlAccessCount, reader.GetIntValue("AccessCount"));
            // The stored integers are cast straight to the enums; C# lets a number with no
            // matching member through without error.
            parsedObject.AddProperty(Fields.UrlCategory, (UrlCategory)reader.GetIntValue("UrlCategory"));
            parsedObject.AddProperty(Fields.UrlSearchEngineType, (SearchEngineType)reader.GetIntValue("SearchEngineType"));
            // Read as Double? because the left join leaves these null when there is no geolocation
            // row.
            parsedObject.AddProperty(Fields.Latitude, reader.GetTypedValue<Double?>("Latitude"));
            parsedObject.AddProperty(Fields.Longitude, reader.GetTypedValue<Double?>("Longitude"));

            return parsedObject;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            switch (abstractTypeId)
            {
                case KeyAbstractionType.Url:
                    // Reuses the core template with an id filter, e.g. Url.Id = 42; FirstOrDefault
                    // returns null when no row matches.
                    return GetObjects(String.Format(urlsCoreQuery, string.Format("Url.Id = {0}", id)), r => CreateUrl(r, this)).FirstOrDefault<ParsedObject>();
                default:
                    // Only Url lookups are answered here; any other abstraction type gives null.
                    return null;
            }
        }

        public override IEnumerable<ParsedObject> ProcessData()
        {
            // As an iterator, this runs only when the result is enumerated, so CurrentProfile is
            // checked at that moment, not at call time. With no current profile, nothing is
            // yielded.
            if (CurrentProfile != null)
                foreach (ParsedObject url in GetObjects(string.Format(urlsQuery, CurrentProfile.Id), r => CreateUrl(r, this)))
                    yield return url;
        }
    }
}
