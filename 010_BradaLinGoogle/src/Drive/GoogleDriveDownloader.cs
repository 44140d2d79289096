using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BradaLin.Utils;
using ElsaTia;
using Fennetor.IO.Driver;
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;

namespace BradaLin.Google.Drive
{
    /// <summary>
    /// Signs in read-only with a stored refresh token, reads the account's user, lists all files,
    /// reads their comments and saves their contents.
    /// </summary>
    public sealed class GoogleDriveDownloader : AbstractDownloader
    {
        /// <summary>
        /// Also used by GetCommentsTask to skip folders.
        /// </summary>
        internal const string FolderMimeType = "application/vnd.google-apps.folder";

        public GoogleDriveDownloader(CancellationToken cancellationToken) : base(cancellationToken)
        {
        }

        public static async Task<string> AuthenticateManually(CancellationToken cancellationToken, IIoLogger log)
        {
            log.LogMessage("Authorizing manually for Google Drive.");
            // Read-only scope. It must match the scope used in DownloadRaw, or the stored refresh
            // token will not cover it.
            var scopes = new[] { DriveService.Scope.DriveReadonly };
            var secrets = new ClientSecrets
            {
                ClientId = Authorization.ClientId,
                ClientSecret = Authorization.ClientSecret
            };
            return await ManualAuthenticator.AuthenticateManually(cancellationToken, secrets, scopes, log);
        }

        /// <summary>
        /// Returns null when signing in or listing fails (the status is then Error).
        /// </summary>
        public async Task<WelrafenImage> Download(DriveDownloaderSettings settings)
        {
            var info = await DownloadRaw(settings);
            // A null result passes through without conversion.
            return info == null ? null : DriveWelrafenImageCreator.ConvertToWelrafenImage(info);
        }

        public async Task<MetaInformation> DownloadRaw(DriveDownloaderSettings settings)
        {
            Log.LogMessage("Started Google Drive downloading," +
                $" Target Directory = {settings.TargetDirectory}.");
            Status = Utils.Status.Authenticating;

            // All tasks are registered before any runs, so the estimation covers the whole download.
            var listTask = new ListFilesTask();
            AddTask(listTask);
            // Both tasks are created even when not registered, so the final status check can read
            // them unconditionally.
            var commentsTask = new GetCommentsTask();
            if (settings.DownloadMetaInformation)
                AddTask(commentsTask);
            var filesTask = new DownloadFilesTask();
            if (settings.DownloadFiles)
                AddTask(filesTask);

            try
            {
                var credential = await RefreshTokenAuthenticator.Authenticate(settings.RefreshToken,
                    new[] { DriveService.Scope.DriveReadonly }, CancellationToken);
                using (var driveService = new DriveService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = Constants.ApplicationName,
                    BaseUri = CloudEndpoints.GoogleApiBaseUri("drive/v3/")
                }))
                {
                    Log.LogMessage("Authentication successful");

                    About about = null;
                    if (settings.DownloadAccountInfo)
                    {
                        Status = Utils.Status.DownloadingAccountInfo;
                        var aboutRequest = driveService.About.Get();
                        // Drive v3 about requests need an explicit field list. Only the user is
                        // read.
                        aboutRequest.Fields = "user";
                        about = await GoogleRequestHelper.Execute(ct => aboutRequest.ExecuteAsync(ct), CancellationToken);
                    }

                    Status = Utils.Status.ListingFiles;
                    // Errors inside the listing come back as null rather than as an exception.
                    var files = await listTask.Run(driveService);
                    // Null from the listing task means a page request failed.
                    if (files == null)
                    {
                        Error("Listing files failed.");
                        return null;
                    }

                    var filesParams = new FilesTaskParams(driveService, files, settings.TargetDirectory);
                    // Starts empty, so the result never holds null comments or files when a step
                    // is turned off.
                    IDictionary<string, IList<Comment>> comments = new Dictionary<string, IList<Comment>>();
                    if (settings.DownloadMetaInformation)
                    {
                        Status = Utils.Status.DownloadingMetaInformation;
                        comments = await commentsTask.Run(filesParams);
                    }

                    var downloadedFiles = new List<DownloadedFile>();
                    if (settings.DownloadFiles)
                    {
                        Status = Utils.Status.DownloadingFiles;
                        downloadedFiles = await filesTask.Run(filesParams);
                    }

                    // Errors in comments or files mark the run as failed, but the partial result
                    // is still returned. Only a failed listing returns null.
                    if (commentsTask.TaskStatus == Utils.TaskStatus.Failure || commentsTask.TaskStatus == Utils.TaskStatus.Errors ||
                        filesTask.TaskStatus == Utils.TaskStatus.Failure || filesTask.TaskStatus == Utils.TaskStatus.Errors)
                        StatusAccumulator.FailureOccurred();
                    StatusAccumulator.SuccessItem();
                    Done();
                    return new MetaInformation(about, files, comments) { DownloadedFiles = downloadedFiles };
                }
            }
            catch (TokenResponseException e)
            {
                Error("Failed to authenticate by refresh token.", e);
                return null;
            }
            catch (GoogleApiException e)
            {
                Error("Reading the account failed.", e);
                return null;
            }
        }
    }
}
