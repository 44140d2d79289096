/*
 * Turns rows of the DownloadedFile table into ParsedObject instances of the DownloadedFile
 * abstraction type. Each query is built in two format steps: the core "SELECT *" template takes a
 * condition that still contains {0}, and later the id itself. Each created object gets its
 * profile's analyzers as FileType, looked up through the row's ProfileId. ProcessData lazily
 * yields the current profile's downloads, and FindParsedObject fetches one row by Id.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    /// <summary>
    /// Represents downloaded file table
    /// </summary>
    internal sealed class DownloadedFileTable : Table
    {
        /// <summary>
        /// Simple query for downloaded file
        /// </summary>
        private const string itemCoreQuery = @"SELECT * FROM DownloadedFile WHERE {0}";

        /// <summary>
        /// Querry for all file downloads
        /// </summary>
        private static readonly string itemQuery
            = string.Format(itemCoreQuery, "ProfileId = {0}");

        /// <summary>
        /// Querry for certain download by id
        /// </summary>
        private static readonly string itemByIdQuery
            = string.Format(itemCoreQuery, "Id = {0}");

        /// <summary>
        /// Creator for parsedObject made of reader data
        /// </summary>
        private static ParsedObject DownloadedFileCreator(DbDataReader reader, Table table)
        {
            // get profile to analyze type
            var profileId = reader.GetIntValue("ProfileId");
            // The profile is looked up once per row, so each row gets the analyzers of its own
            // profile.
            var profile = table.GetProfileById(profileId);

            // Unlike DbFileTable, which sets FileType to null, the analyzers are picked by the
            // profile's data type id.
            var po = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };
            po.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            po.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.DownloadedFile);
            // ContainerId records the owning profile's id.
            po.AddProperty(Fields.ContainerId, profileId);
            po.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            po.AddProperty(Fields.UrlLink, reader.GetTypedValue<string>("Link"));
            po.AddProperty(Fields.DownloadedFilename, reader.GetTypedValue<string>("Name"));
            po.AddProperty(Fields.DownloadTarget, reader.GetTypedValue<string>("Target"));
            po.AddProperty(Fields.UrlReferrer, reader.GetTypedValue<string>("RefererUrl"));
            // The size is stored as a nullable double, in the same way DbFileTable stores file
            // sizes.
            po.AddProperty(Fields.FileSizeInBytes, (double?)reader.GetTypedValue<long>("Size"));
            po.AddProperty(Fields.DownloadStartTimeUtc, reader.GetDateTimeUtcValue("StartTimeUtc"));
            po.AddProperty(Fields.DownloadFinishTimeUtc, reader.GetDateTimeUtcValue("EndTimeUtc"));
            return po;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DownloadedFileTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        /// <summary>
        /// Table name
        /// </summary>
        public override string TableName
        {
            get { return "DownloadedFile"; }
        }

        /// <summary>
        /// Find downloaded file by id
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Other abstraction types return null without querying.
            if (abstractTypeId == KeyAbstractionType.DownloadedFile)
                return GetObjects(string.Format(itemByIdQuery, id), r => DownloadedFileCreator(r, this)).FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Process downloaded file table
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            // Because this is an iterator, the profile check runs when enumeration begins, not
            // when ProcessData is called.
            if (CurrentProfile == null)
                yield break;

            // For profile id 7, the query becomes "SELECT * FROM DownloadedFile WHERE ProfileId =
            // 7".
            foreach (var po in GetObjects(string.Format(itemQuery, CurrentProfile.Id), r => DownloadedFileCreator(r, this)))
                yield return po;
        }
    }
}
