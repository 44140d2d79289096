/*
 * Creates OLE origins for one OLE file; an origin holds the file and the container name, and the
 * result is null when no file was given.
 */
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.Base.ArtifactPathes.OriginCreators
{
    public sealed class OleOriginCreator
    {
        private readonly IDbFile oleFile;

        public OleOriginCreator(IDbFile oleFile)
        {
            this.oleFile = oleFile;
        }

        public ArtifactOrigin CreateOleOrigin(string containerName, long offset, long length)
        {
            if (oleFile == null)
                return null;

            return new ArtifactOrigin(oleFile, containerName);
        }
    }
}
