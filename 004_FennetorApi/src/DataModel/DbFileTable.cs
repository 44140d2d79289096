/*
 * Turns rows of the DbFile table into ParsedObject instances of the File abstraction type. A
 * shared static creator reads each row's ids, size, name, extension, artifact mode, UTC timestamps
 * and artifact path. It resolves the stored directory through GetFilepath, which needs this table
 * instance for its CaseDataDirectory. ProcessData yields nothing until a CurrentProfile is set,
 * then runs either the full query or one with a caller-supplied WHERE clause. FindParsedObject
 * fetches one row by Id, and only for the File type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    /// <summary>
    /// Represents file table
    /// </summary>
    internal sealed class DbFileTable : Table
    {
        /// <summary>
        /// All db files
        /// </summary>
        private const string dbFilesQuery = @"SELECT 
    Id,
    ParentId,
    MailId,
    ConversationId,
    ContactId,
    NoteEntryId,
    ProfileId,
    FileSizeInBytes,
    FileName,
    DirectoryName,
    FileType,
    ArtifactFileMode,
    FileCreationTime,
    FileModificationTime,
    FileAccessTime,
    ArtifactPath
FROM DbFile";

        /// <summary>
        /// Creator for parsedObject based on reader information
        /// </summary>
        private static readonly Func<DbDataReader, DbFileTable, ParsedObject> dbFileCreator
            = (reader, table) =>
        {
            // The mode is read first because both the resolved path and the FileFileArtifactType
            // property depend on it.
            var mode = (ArtifactFileMode)reader.GetIntValue("ArtifactFileMode");

            var po = new ParsedObject { FileType = null }; // remove payload icon for db file
            po.AddIdProperty(Fields.Id, reader.GetIntValue("Id"));
            po.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.File);
            po.AddIdProperty(Fields.FileParentId, reader.GetIntValue("ParentId"));
            po.AddIdProperty(Fields.FileMailId, reader.GetIntValue("MailId"));
            po.AddIdProperty(Fields.FileConversationId, reader.GetIntValue("ConversationId"));
            po.AddIdProperty(Fields.FileContactId, reader.GetIntValue("ContactId"));
            po.AddIdProperty(Fields.FileNoteEntryId, reader.GetIntValue("NoteEntryId"));
            // The byte count is stored as a nullable double, not as the long that was read.
            po.AddProperty(Fields.FileSizeInBytes, (double?)reader.GetTypedValue<long>("FileSizeInBytes"));
            po.AddProperty(Fields.FileName, reader.GetTypedValue<string>("FileName"));
            // The directory name is not stored verbatim: GetFilepath may root it under the case
            // data directory, depending on the mode.
            po.AddProperty(Fields.FilePath, table.GetFilepath(mode, reader.GetTypedValue<string>("DirectoryName")));
            po.AddProperty(Fields.FileExtension, reader.GetTypedValue<string>("FileType"));
            po.AddProperty(Fields.FileArtifactType, mode);
            po.AddProperty(Fields.FileCreationTime, reader.GetDateTimeUtcValue("FileCreationTime"));
            po.AddProperty(Fields.FileModificationTime, reader.GetDateTimeUtcValue("FileModificationTime"));
            po.AddProperty(Fields.FileAccessTime, reader.GetDateTimeUtcValue("FileAccessTime"));
            po.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));
            return po;
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public DbFileTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }

        /// <summary>
        /// Table name
        /// </summary>
        public override string TableName
        {
            get { return "DbFile"; }
        }

        /// <summary>
        /// Process data in table
        /// </summary>
        public override IEnumerable<ParsedObject> ProcessData()
        {
            // An empty criterion selects dbFilesQuery with no WHERE clause, so every row of DbFile
            // is read once a profile is set.
            return ProcessData(string.Empty);
        }

        /// <summary>
        /// Find db file by id and type id
        /// </summary>
        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Any other abstraction type returns null without touching the database; the id is
            // formatted straight into the SQL text.
            if (abstractTypeId == KeyAbstractionType.File)
                return GetObjects(dbFilesQuery + string.Format(" WHERE Id = {0}", id), r => dbFileCreator(r, this)).FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Process data with where citerion last
        /// </summary>
        /// <para>
        /// Here we do not take profile id into account because we can
        /// search db connection for more generic data using this filter
        /// </para>
        public IEnumerable<ParsedObject> ProcessData(string extraWhereCriterion, params object[] parameters)
        {
            // An empty list rather than null is returned, so callers can enumerate the result
            // without a null check.
            if (CurrentProfile == null)
                return new List<ParsedObject>();

            // The criterion is appended verbatim after WHERE, so "MailId = 5" yields "... FROM
            // DbFile WHERE MailId = 5", and the parameters go to GetObjects with it.
            var query = string.IsNullOrEmpty(extraWhereCriterion)
                            ? dbFilesQuery
                            : @"SELECT 
    Id,
    ParentId,
    MailId,
    ConversationId,
    ContactId,
    NoteEntryId,
    ProfileId,
    FileSizeInBytes,
    FileName,
    DirectoryName,
    FileType,
    ArtifactFileMode,
    FileCreationTime,
    FileModificationTime,
    FileAccessTime,
    ArtifactPath
FROM DbFile WHERE " + extraWhereCriterion;

            // The creator gets this instance so GetFilepath can use this table's
            // CaseDataDirectory.
            return
                GetObjects(
                    query, r => dbFileCreator(r, this), parameters);
        }

        /// <summary>
        /// Returns an empty string for a null or empty path. Embedded, absolute-encrypted and
        /// zero-valued modes return the path unchanged, image-sequence and relative modes prefix
        /// CaseDataDirectory, and any other mode keeps the path as stored.
        /// </summary>
        private string GetFilepath(ArtifactFileMode mode, string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
                return string.Empty;

            switch (mode)
            {
                case ArtifactFileMode.AbsoluteEncrypted:
                case ArtifactFileMode.EmbeddedGzipped:
                case ArtifactFileMode.Embedded:
                // This matches the enum's zero value; C# forbids duplicate case labels, so none of
                // the three members above equals zero.
                case default(ArtifactFileMode):
                    return filepath;
            }

            if (mode == ArtifactFileMode.ImageSequenceGzipped)
            {
                // With CaseDataDirectory "C:\Case" and "img\seq1", this returns
                // "C:\Case\img\seq1"; Path.Combine returns the second path alone if it is already
                // rooted.
                return Path.Combine(CaseDataDirectory, filepath);
            }

            if (mode == ArtifactFileMode.RelativeEncrypted
                || mode == ArtifactFileMode.RelativeTemp
                || mode == ArtifactFileMode.RelativeEncryptedMounted
                || mode == ArtifactFileMode.RelativeCompressed
                || mode == ArtifactFileMode.RelativeMounted)
            {
                return Path.Combine(CaseDataDirectory, filepath);
            }

            // Modes not named above fall through here with the path as stored.
            return filepath;
        }
    }
}
