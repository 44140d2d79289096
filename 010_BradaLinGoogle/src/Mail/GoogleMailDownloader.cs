/*
 * Connects to Gmail with a stored refresh token and downloads the account's messages through two
 * tasks run in order: listing, then fetching the listed messages. DownloadRaw moves Status through
 * authenticating, listing and downloading, and returns the raw Gmail messages. Download turns that
 * result into a WelrafenImage. CreateService swaps the refresh token for an access token and
 * builds the GmailService that both tasks share. AuthenticateManually is a separate static entry
 * point that runs the interactive consent with the same client secrets and read-only scope.
 */
using BradaLin.Utils;
using Fennetor.IO.Driver;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BradaLin.Google.Mail
{
    public sealed class GoogleMailDownloader : AbstractDownloader
    {
        public GoogleMailDownloader(CancellationToken cancellationToken) : base(cancellationToken)
        {
        }

        /// <summary>
        /// Builds the client secrets and the read-only Gmail scope, then passes them to
        /// ManualAuthenticator and returns its result. The scope matches the one CreateService
        /// requests.
        /// </summary>
        public static async Task<string> AuthenticateManually(CancellationToken cancellationToken, IIoLogger log)
        {
            log.LogMessage("Authorizing manually for Google Mail.");
            var scopes = new[] { GmailService.Scope.GmailReadonly };
            var secrets = new ClientSecrets
            {
                ClientId = Authorization.ClientId,
                ClientSecret = Authorization.ClientSecret
            };
            return await ManualAuthenticator.AuthenticateManually(cancellationToken, secrets, scopes, log);
        }

        public async Task<ElsaTia.WelrafenImage> Download(MailDownloaderSettings settings)
        {
            // A null from DownloadRaw, which happens only when token refresh fails, is passed on
            // as null rather than converted.
            var info = await DownloadRaw(settings);
            return info == null ? null : MailWelrafenImageCreator.ConvertToWelrafenImage(info);
        }

        public async Task<List<Message>> DownloadRaw(MailDownloaderSettings settings)
        {
            Log.LogMessage("Started Google Mail downloading," + 
                $" Target Directory = {settings.TargetDirectory}.");
            Status = Status.Authenticating;

            Log.LogMessage("Authenticating...");

            try
            {
                // The service is disposed when this block ends, so both tasks must finish inside
                // it; the returned message list is used after disposal.
                using (var gmailService = await CreateService(settings.RefreshToken))
                {
                    Log.LogMessage("Authentication successful");

                    // Both tasks are registered with the base downloader before either runs.
                    var listTask = new ListMessagesTask();
                    AddTask(listTask);
                    var messagesTask = new DownloadMessagesTask();
                    AddTask(messagesTask);
                    
                    Status = Status.ListingEmails;
                    // Listing yields the message entries that the download task then fetches in
                    // full through the same service.
                    var messages = await listTask.Run(gmailService);
                    if (messages == null)
                    {
                        // Listing and download failures return an empty list, while token failures
                        // below return null, so callers can tell the two cases apart.
                        Error("Listing emails failed");
                        return new List<Message>();
                    }

                    Status = Status.DownloadingEmails;
                    var info = await messagesTask.Run(new MessagesTaskParams(gmailService, messages));
                    if (info == null)
                    {
                        Error("Downloading emails failed.");
                        return new List<Message>();
                    }
                    
                    Done();
                    return info;
                }
            }
            catch(TokenResponseException e)
            {
                // A rejected refresh token surfaces here from CreateService as a
                // TokenResponseException and ends the run with null.
                Error("Failed to authenticate by refresh token.", e);
                return null;
            }
        }

        /// <summary>
        /// Refreshes under the fixed user id "user" and wraps the resulting token in a
        /// UserCredential built on the same flow. The credential is set as the HTTP initializer, so
        /// requests are authorised through it.
        /// </summary>
        async Task<GmailService> CreateService(string refreshToken)
        {
            // Not disposed: the credential built on the flow uses it for later token refreshes.
            var codeFlow = new AuthorizationCodeFlow(new AuthorizationCodeFlow.Initializer(CloudEndpoints.GoogleAuthUrl, CloudEndpoints.GoogleTokenUrl)
            {
                ClientSecrets = new ClientSecrets { ClientId = Authorization.ClientId, ClientSecret = Authorization.ClientSecret },
                Scopes = new[] { GmailService.Scope.GmailReadonly }
            });
            {
                try
                {
                    var response = await GoogleRequestHelper.Execute(ct => codeFlow.RefreshTokenAsync("user", refreshToken, ct), CancellationToken);
                    var credential = new UserCredential(codeFlow, "user", response);
                    return new GmailService(new BaseClientService.Initializer
                    {
                        HttpClientInitializer = credential,
                        ApplicationName = "Fennetor Acquisition Tool",
                        BaseUri = CloudEndpoints.GoogleApiBaseUri("")
                    });
                }
                catch(InternalErrorException e)
                {
                    // A cancelled operation is logged as a plain message and not counted as a
                    // failure; any other internal error is recorded in StatusAccumulator first.
                    // Both cases rethrow.
                    if (CancellationToken.IsCancellationRequested)
                    {
                        Log.LogMessage("Operation was cancelled.");
                        throw;
                    }

                    StatusAccumulator.FailureOccurred();
                    Log.LogError("Authorization error.", e);
                    throw;
                }
            }
        }
    }
}
