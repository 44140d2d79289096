namespace BradaLin.ICloud.MobileBackup
{
    /// <summary>
    /// Inputs for listing the backups of one iCloud account.
    /// </summary>
    public sealed class BackupInfoDownloaderSettings
    {
        public string AppleId { get; set; }

        public string Password { get; set; }
    }
}
