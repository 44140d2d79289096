namespace BradaLin.Google.Drive
{
    /// <summary>
    /// Inputs for one Google Drive download. The three switches narrow what is fetched.
    /// </summary>
    public sealed class DriveDownloaderSettings
    {
        /// <summary>
        /// Exchanged for an access token at sign-in.
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// The downloaded files are saved under this folder.
        /// </summary>
        public string TargetDirectory { get; set; }

        /// <summary>
        /// Save the contents of the files.
        /// </summary>
        public bool DownloadFiles { get; set; } = true;

        /// <summary>
        /// Read the comments and replies of the files.
        /// </summary>
        public bool DownloadMetaInformation { get; set; } = true;

        /// <summary>
        /// Read the account's own user.
        /// </summary>
        public bool DownloadAccountInfo { get; set; } = true;
    }
}
