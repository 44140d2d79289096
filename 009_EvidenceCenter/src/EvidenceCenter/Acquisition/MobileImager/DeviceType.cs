namespace EvidenceCenter.Acquisition.MobileImager
{
	/// <summary>
	/// Kind of mobile device. A fresh options object holds 0, which is neither kind.
	/// </summary>
	public enum DeviceType
	{
		AndroidDevice = 1,
		AppleDevice = 2
	}
}
