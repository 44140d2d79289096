namespace Fennetor.Core.DataModel
{
	/// <summary>
	/// How an artifact file is kept: inside the case database, beside the case (relative), at its
	/// original place (absolute) or only by path. Stored as an integer in DbFile.ArtifactFileMode,
	/// so the numbers must not change.
	/// </summary>
	public enum ArtifactFileMode
	{
		VirtualByPath = 0,
		Embedded = 1,
		EmbeddedGzipped = 2,
		StoredInDB = 3,
		RelativeTemp = 4,
		RelativeMounted = 5,
		RelativeCompressed = 6,
		RelativeEncrypted = 7,
		RelativeEncryptedMounted = 8,
		AbsoluteEncrypted = 9,
		ImageSequenceGzipped = 10
	}
}
