/*
 * Builds carver origins: the first from a profile plus a data abstraction's byte range, the second
 * from a file's own offset and size typed CarverDevice, whose display name is empty. Any null
 * input gives null.
 */
namespace EvidenceCenter.Base.ArtifactPathes.OriginCreators
{
    public static class CarverDataOriginCreator
    {
        public static ArtifactOrigin CreateCarverDataOrigin(IDeviceKeyAbstraction dataProfile, IDataAbstraction dataAbstraction)
        {
            if (dataProfile == null || dataAbstraction == null)
                return null;

            return new ArtifactOrigin(dataProfile, dataAbstraction.Offset, dataAbstraction.Length);
        }

        public static ArtifactOrigin CreateCarverDataOrigin(IDbFile dbFile)
        {
            if (dbFile == null)
                return null;

            return new ArtifactOrigin(dbFile, dbFile.Offset, dbFile.FileSizeInBytes, OriginType.CarverDevice);
        }
    }
}
