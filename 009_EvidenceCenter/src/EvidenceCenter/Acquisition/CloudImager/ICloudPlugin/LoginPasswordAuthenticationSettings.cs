namespace EvidenceCenter.Acquisition.CloudImager.ICloudPlugin
{
    /// <summary>
    /// iCloud sign-in by Apple ID and password.
    /// </summary>
    public class LoginPasswordAuthenticationSettings : AuthenticationSettings
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }
}
