namespace BradaLin.Google.Plus
{
    /// <summary>
    /// Inputs for one Google Plus profile download.
    /// </summary>
    public sealed class PlusDownloaderSettings
    {
        /// <summary>
        /// Exchanged for an access token at sign-in.
        /// </summary>
        public string RefreshToken { get; set; }
    }
}
