namespace EvidenceCenter.Acquisition.CloudImager.ICloudPlugin
{
    /// <summary>
    /// iCloud session taken over from the cookies of a signed-in browser.
    /// </summary>
    public class CookiesAuthenticationSettings : AuthenticationSettings
    {
        public string WebAuthToken { get; set; }

        public string WebAuthUser { get; set; }

        public string WebAuthPcsDocuments { get; set; }
    }
}
