/*
 * Holds the refresh token and target directory for one mail download.
 */
namespace BradaLin.Google.Mail
{
    public sealed class MailDownloaderSettings
    {
        public string RefreshToken { get; set; }
        public string TargetDirectory { get; set; }
    }
}
