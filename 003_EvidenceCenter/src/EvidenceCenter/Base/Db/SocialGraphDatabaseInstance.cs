/*
 * Describes the social graph SQLite database to the SqliteDatabaseInstance base by overriding its
 * file name, creation script list, SQL subfolder and precompiled file name. The class is marked as
 * a protobuf-net contract. Its logging constructor passes the logger and folder straight to the
 * base.
 */
using System.Data.Common;

namespace EvidenceCenter.Base.Db
{
    [ProtoBuf.ProtoContract()]
    public sealed class SocialGraphDatabaseInstance : SqliteDatabaseInstance
    {
        #region FileProperties

        public const string SocialGraphDbFileName = "socialgraph.db";
        private const string PrecompiledSocialGraphDbFileName = "socialgraph.db.dat";

        public override string FileName
        {
            get { return SocialGraphDbFileName; }
        }

        #endregion

        /// <summary>
        /// Static and shared by all instances. It holds the single script createdb.sql, which the
        /// override below returns as is.
        /// </summary>
        private static readonly UpdateScriptDescriptor[] sqliteDbCreationScripts = new[] {
            new UpdateScriptDescriptor("createdb.sql"),
        }; 

        protected override UpdateScriptDescriptor[] SqliteDbCreationScripts
        {
            get { return sqliteDbCreationScripts; }
        }

        protected override string SqliteSqlSubFolder { get; } = "social";

        public SocialGraphDatabaseInstance() {}
        /// <summary>
        /// dbFolder defaults to an empty string and is forwarded unchanged.
        /// </summary>
        public SocialGraphDatabaseInstance(ITaskLogger tasklogger, string dbFolder = "")
            : base(tasklogger, dbFolder)
        {}

        protected override string PrecompiledDbName
        {
            get { return PrecompiledSocialGraphDbFileName; }
        }
    }
}
