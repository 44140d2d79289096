namespace EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin
{
    /// <summary>
    /// Google sign-in by refresh token, typed in or got from the consent screen.
    /// </summary>
    public class RefreshTokenAuthenticationSettings : AuthenticationSettings
    {
        public string RefreshToken { get; set; }
    }
}
