using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.Base.ArtifactPathes.OriginCreators
{
    public sealed class RegistryOriginCreator
    {
        private readonly IDbFile dbFile;

        public RegistryOriginCreator(IDbFile dbFile)
        {
            this.dbFile = dbFile;
        }

        public ArtifactOrigin CreateRegistryOrigin(IItemBase itemBase)
        {
            if (dbFile == null || itemBase == null)
                return null;

            // Forwards the item's key path, offset and length to the overload below.
            return CreateRegistryOrigin(itemBase.KeyPath, itemBase.Offset, itemBase.Length);
        }

        /// <summary>
        /// Builds registry origins for one hive file from a key path and byte range; it returns
        /// null without a file or with an empty key path.
        /// </summary>
        public ArtifactOrigin CreateRegistryOrigin(string keyPath, long offset, long length)
        {
            if (dbFile == null || string.IsNullOrEmpty(keyPath))
                return null;

            return new ArtifactOrigin(dbFile, keyPath, offset, length);
        }
    }
}
