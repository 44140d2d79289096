/*
 * Creates plist origins that pair one file with a path inside it; the result is null when either
 * of them is null.
 */
namespace EvidenceCenter.Base.ArtifactPathes.OriginCreators
{
    public class PlistOriginCreator
    {
        private readonly IDbFile dbFile;

        public PlistOriginCreator(IDbFile dbFile)
        {
            this.dbFile = dbFile;
        }

        public ArtifactOrigin CreatePlistOrigin(string path)
        {
            if (dbFile == null || path == null)
                return null;

            return new ArtifactOrigin(dbFile, path);
        }
    }
}
