namespace EvidenceCenter.Acquisition.MobileImager
{
	/// <summary>
	/// What a backup waits for, sent to the progress page as DeviceBackupStatus.
	/// </summary>
	public enum DeviceBackupStatusValue
	{
		None,
		/// <summary>The phone asks the user to allow USB debugging.</summary>
		WaitingForAuth,
		/// <summary>The phone asks the user to confirm the backup.</summary>
		WaitingForConfirmBackup,
		WaitingForUnlockDevice,
		WaitingForTrustThePc,
		InProgress,
		/// <summary>The device was not found; the user should plug it in again.</summary>
		NeedToReplugDevice
	}
}
