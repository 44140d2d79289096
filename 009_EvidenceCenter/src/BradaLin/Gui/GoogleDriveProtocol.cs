using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BradaLin.Google.Drive;
using ElsaTia;
using EvidenceCenter.Acquisition.CloudImager;
using EvidenceCenter.Acquisition.CloudImager.GoogleCloudPlugin;
using EvidenceCenter.Properties;
using Fennetor.IO.Driver;

namespace BradaLin.Gui
{
    /// <summary>
    /// Downloads the Google Drive files, their comments and the account's user, signing in either
    /// through the consent screen or with a pasted refresh token.
    /// </summary>
    internal sealed class GoogleDriveProtocol : Protocol
    {
        private const string TestRefreshToken = "";

        /// <summary>
        /// These keys are matched against SelectedCapabilities in Execute, so they must keep
        /// matching the selections that were stored with them.
        /// </summary>
        private const string FilesCapability = @"files";
        private const string MetaInformationCapability = @"metainfo";
        private const string UserInfoCapability = @"me info";

        public override IList<AuthenticationMethodInfo> AuthenticationMethods
        {
            get
            {
                // A new list is built on every get, so callers cannot change the shared set of
                // methods.
                return new List<AuthenticationMethodInfo>
                           {
                               new AuthenticationMethodInfo
                                   {
                                       // These keys must match the case labels in
                                       // AuthenticationControl and GoogleAuthenticationControl.
                                       Key = "Google Drive consent screen",
                                       DisplayName = Terms.GoogleDriveConsentScreen
                                   },
                               new AuthenticationMethodInfo
                                   {
                                       Key = "Google Drive refresh token",
                                       DisplayName = Terms.GoogleDriveRefreshToken
                                   }
                           };
            }
        }

        public override IList<ProtocolCapabilityInfo> Capabilities
        {
            get
            {
                // Meta information uses the same icon as files.
                return new List<ProtocolCapabilityInfo>
                           {
                               new ProtocolCapabilityInfo(FilesCapability, Terms.CloudCapabilityFilesFromGDrive, null, true,
                                                          Resources.cloud_gdrive_files),
                               new ProtocolCapabilityInfo(MetaInformationCapability, Terms.CloudCapabilityMetainfoAboutFiles, null, true,
                                                          Resources.cloud_gdrive_files),
                               new ProtocolCapabilityInfo(UserInfoCapability, Terms.CloudCapabilityUserInfo, null, true,
                                                          Resources.cloud_gplus_meinfo)
                           };
            }
        }

        public override Control AuthenticationControl(string authenticationMethod)
        {
            // An unknown method key yields no control.
            switch (authenticationMethod)
            {
                case "Google Drive consent screen":
                    return new ConsentScreenControl(
                        token => GoogleDriveDownloader.AuthenticateManually(token, Log), false);

                case "Google Drive refresh token":
                    return new RefreshTokenControl(TestRefreshToken);
            }

            return null;
        }

        public override async Task<object> Execute(string targetDirectory, ProtocolSettings protocolSettings, CancellationToken cancellationToken, IIoLogger log)
        {
            // Log is replaced on every run, so the consent screen callback logs to the latest
            // run's logger.
            Log = log;
            var downloader = new GoogleDriveDownloader(cancellationToken);
            AddDownloader(downloader);

            // Both sign-in methods end as a refresh token.
            var refreshTokenSettings = (RefreshTokenAuthenticationSettings)protocolSettings.AuthenticationSettings;
            var selected = protocolSettings.SelectedCapabilities;
            // A selection that is empty but not null turns all three downloads off.
            var context = new DriveDownloaderSettings
            {
                RefreshToken = refreshTokenSettings.RefreshToken,
                TargetDirectory = targetDirectory,
                // No selection stored means every capability.
                DownloadFiles = selected == null || selected.Contains(FilesCapability),
                DownloadMetaInformation = selected == null || selected.Contains(MetaInformationCapability),
                DownloadAccountInfo = selected == null || selected.Contains(UserInfoCapability)
            };

            // Cancellation reaches the download through the token given to the downloader's
            // constructor.
            WelrafenImage welrafenImage = await downloader.Download(context);
            return welrafenImage;
        }
    }
}
