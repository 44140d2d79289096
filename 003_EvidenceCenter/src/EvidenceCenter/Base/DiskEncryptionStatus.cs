using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.Base
{
	public enum DiskEncryptionStatus
	{
		/// <summary>
		/// We don't know if disk was encrypted
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// Disk was encrypted, but we have no password, we are unable to say, whether we can unlock it
		/// </summary>
		NoPasswordInformation,
		/// <summary>
		/// Disk was decrypted successfully
		/// </summary>
		Decrypted,
		/// <summary>
		/// Disk was failed
		/// </summary>
		FailedToDecrypt
	}
}
