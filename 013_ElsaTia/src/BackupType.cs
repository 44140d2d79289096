/*
 * The kinds of backup that a Backup records in its Type attribute.
 */
namespace ElsaTia {
	public enum BackupType
    {
		E01 = 1,

		DD = 2,

		ADB = 3,

		ITunes = 4,

		ITunesUnpacked = 5
    }
}
