using System.Xml.Serialization;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;
using EvidenceCenter.Acquisition.CloudImager.ICloudPlugin;

namespace EvidenceCenter.Acquisition.CloudImager
{
    /// <summary>
    /// Sign-in data of one authentication method; the derived classes are saved with the wizard
    /// options.
    /// </summary>
    [XmlInclude(typeof(RefreshTokenAuthenticationSettings))]
    [XmlInclude(typeof(LoginPasswordAuthenticationSettings))]
    [XmlInclude(typeof(CookiesAuthenticationSettings))]
    public abstract class AuthenticationSettings
    {
    }
}
