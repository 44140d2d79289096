/*
 * Identifies the cloud service and platform a file record comes from, with explicit values 0
 * through 6.
 */
namespace EvidenceCenter.DataModel.Cloud.Interface
{
	public enum CloudFileType
	{
		GoogleDrive = 0x0,
		AndroidDropbox = 0x1,
		WindowsDropbox = 0x2,
		WindowsOneDrive = 0x3,
		AndroidOneDrive  = 0x4,
		AndroidGoogleDrive = 0x5,
		IPhoneDropbox = 0x6,
	}
}
