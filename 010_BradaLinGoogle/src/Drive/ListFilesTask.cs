using System.Collections.Generic;
using System.Threading.Tasks;
using Google;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
    /// <summary>
    /// Collects the metadata of every file across all result pages; returns null if any page
    /// request fails, so a partial list is never returned.
    /// </summary>
    internal sealed class ListFilesTask : DownloaderTask<DriveService, IList<File>>
    {
        internal const string FileFields = "id, name, mimeType, size, md5Checksum, createdTime, modifiedTime, trashed, parents, owners, lastModifyingUser, sharingUser";

        protected override async Task<IList<File>> DoRun(DriveService service)
        {
            var request = service.Files.List();
            request.PageSize = 1000;
            request.Fields = "nextPageToken, files(" + FileFields + ")";
            var files = new List<File>();

            do
            {
                FileList response;
                try
                {
                    response = await GoogleRequestHelper.Execute(ct => request.ExecuteAsync(ct), CancellationToken);
                }
                catch (GoogleApiException e)
                {
                    Log.LogError("Files listing failed.", e);
                    return null;
                }

                if (response.Files != null)
                    files.AddRange(response.Files);
                request.PageToken = response.NextPageToken;

                // The page count is unknown up front, so the estimate grows with each page.
                ++Estimation;
                ++Progress;
            }
            while (!string.IsNullOrEmpty(request.PageToken));

            Log.LogMessage("Listed {0} files.", files.Count);
            return files;
        }
    }
}
