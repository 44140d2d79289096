using System.Threading;
using System.Threading.Tasks;
using BradaLin.Utils;
using ElsaTia;
using Fennetor.IO.Driver;
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Plus.v1;
using Google.Apis.Services;

namespace BradaLin.Google.Plus
{
    /// <summary>
    /// Signs in with a stored refresh token, reads the user's own profile, then the people of the
    /// visible circles.
    /// </summary>
    public sealed class GooglePlusDownloader : AbstractDownloader
    {
        public GooglePlusDownloader(CancellationToken cancellationToken) : base(cancellationToken)
        {
        }

        public static async Task<string> AuthenticateManually(CancellationToken cancellationToken, IIoLogger log)
        {
            log.LogMessage("Authorizing manually for Google Plus.");
            // Must match the scopes used in DownloadRaw, or the refresh token obtained here cannot
            // be used there.
            var scopes = new[] { PlusService.Scope.PlusLogin, PlusService.Scope.PlusMe };
            var secrets = new ClientSecrets
            {
                ClientId = Authorization.ClientId,
                ClientSecret = Authorization.ClientSecret
            };
            return await ManualAuthenticator.AuthenticateManually(cancellationToken, secrets, scopes, log);
        }

        /// <summary>
        /// Returns null when signing in or reading fails (the status is then Error).
        /// </summary>
        public async Task<WelrafenImage> Download(PlusDownloaderSettings settings)
        {
            var info = await DownloadRaw(settings);
            return info == null ? null : PlusWelrafenImageCreator.ConvertToWelrafenImage(info);
        }

        public async Task<GooglePlusInfo> DownloadRaw(PlusDownloaderSettings settings)
        {
            Log.LogMessage("Started Google Plus downloading.");
            // Set before sign-in, so a failed token refresh is reported while the status is still
            // Authenticating.
            Status = Status.Authenticating;

            var circlesTask = new GetCirclesTask();
            // Registered before anything runs, so the estimation is known from the start.
            AddTask(circlesTask);

            try
            {
                var credential = await RefreshTokenAuthenticator.Authenticate(settings.RefreshToken,
                    new[] { PlusService.Scope.PlusLogin, PlusService.Scope.PlusMe }, CancellationToken);
                using (var plusService = new PlusService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = Constants.ApplicationName,
                    BaseUri = CloudEndpoints.GoogleApiBaseUri("plus/v1/")
                }))
                {
                    Log.LogMessage("Authentication successful");

                    Status = Status.DownloadingAccountInfo;
                    // "me" is the signed-in user. The helper supplies the cancellation token to
                    // the method group.
                    var me = await GoogleRequestHelper.Execute(plusService.People.Get("me").ExecuteAsync, CancellationToken);

                    // Errors inside the circles task come back as null rather than as an
                    // exception.
                    var circles = await circlesTask.Run(plusService);
                    // Null from the circles task means a request failed.
                    if (circles == null)
                    {
                        Error("Reading circles failed.");
                        return null;
                    }

                    Done();
                    return new GooglePlusInfo(me, circles);
                }
            }
            catch (TokenResponseException e)
            {
                Error("Failed to authenticate by refresh token.", e);
                return null;
            }
            catch (GoogleApiException e)
            {
                Error("Reading the profile failed.", e);
                return null;
            }
        }
    }
}
