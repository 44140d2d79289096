using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BradaLin.Google;
using BradaLin.Google.Plus;
using ElsaTia;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;
using EvidenceCenter.Properties;
using Fennetor.IO.Driver;

namespace BradaLin.Gui
{
    /// <summary>
    /// Reads the Google Plus profile, signing in either through an interactive consent screen or
    /// with a pasted refresh token.
    /// </summary>
    internal sealed class GooglePlusProtocol : Protocol
    {
        private const string TestRefreshToken = "";

        public override IList<AuthenticationMethodInfo> AuthenticationMethods
        {
            get
            {
                return new List<AuthenticationMethodInfo>
                           {
                               new AuthenticationMethodInfo
                                   {
                                       // These keys must match the case labels in
                                       // AuthenticationControl exactly; for any other key that
                                       // method returns null.
                                       Key = "Google Plus consent screen",
                                       DisplayName = Terms.GooglePlusConsentScreen
                                   },
                               new AuthenticationMethodInfo
                                   {
                                       Key = "Google Plus refresh token",
                                       DisplayName = Terms.GooglePlusRefreshToken
                                   }
                           };
            }
        }

        public override IList<ProtocolCapabilityInfo> Capabilities
        {
            get
            {
                // The only capability offered is the signed-in user's own profile information.
                return new List<ProtocolCapabilityInfo>
                           {
                               new ProtocolCapabilityInfo(@"+me info", Terms.CloudCapabilityUserInfo, null, true,
                                                          Resources.cloud_gplus_meinfo)
                           };
            }
        }

        public override Control AuthenticationControl(string authenticationMethod)
        {
            switch (authenticationMethod)
            {
                case "Google Plus consent screen":
                    return new ConsentScreenControl(
                        token => GooglePlusDownloader.AuthenticateManually(token, Log), false);

                case "Google Plus refresh token":
                    return new RefreshTokenControl(TestRefreshToken);
            }

            // Reached for any key not listed in AuthenticationMethods.
            return null;
        }

        public override async Task<object> Execute(string targetDirectory, ProtocolSettings protocolSettings, CancellationToken cancellationToken, IIoLogger log)
        {
            Log = log;
            var downloader = new GooglePlusDownloader(cancellationToken);
            
            AddDownloader(downloader);
            // The settings must hold RefreshTokenAuthenticationSettings; for any other type this
            // direct cast throws InvalidCastException.
            var refreshTokenSettings = (RefreshTokenAuthenticationSettings)protocolSettings.AuthenticationSettings;
            var savedRefreshToken = refreshTokenSettings.RefreshToken;
            var context = new PlusDownloaderSettings
            {
                RefreshToken = savedRefreshToken
            };

            // The downloaded image is returned as object, matching the Protocol contract.
            WelrafenImage welrafenImage = await downloader.Download(context);
            return welrafenImage;
        }
    }
}
