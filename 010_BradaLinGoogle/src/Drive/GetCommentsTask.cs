using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google;
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
    /// <summary>
    /// Reads the comments (with their replies) of every file that is not a folder. A file whose
    /// comments cannot be read is logged as a failure and left out.
    /// </summary>
    internal sealed class GetCommentsTask : DownloaderTask<FilesTaskParams, IDictionary<string, IList<Comment>>>
    {
        /// <summary>
        /// nextPageToken must stay in the field list, or paging stops after the first page.
        /// </summary>
        private const string CommentFields = "nextPageToken, comments(id, content, createdTime, modifiedTime, deleted, author, replies(id, content, action, createdTime, modifiedTime, deleted, author))";

        protected override async Task<IDictionary<string, IList<Comment>>> DoRun(FilesTaskParams input)
        {
            // Only folders are skipped. Google documents can carry comments too.
            var files = input.Files.Where(file => file.MimeType != GoogleDriveDownloader.FolderMimeType).ToList();
            Estimation = files.Count;
            var comments = new Dictionary<string, IList<Comment>>();

            foreach (var file in files)
            {
                // Cancellation is checked between files and inside each request.
                CancellationToken.ThrowIfCancellationRequested();
                try
                {
                    var fileComments = new List<Comment>();
                    var request = input.Service.Comments.List(file.Id);
                    request.Fields = CommentFields;
                    do
                    {
                        // Requests are repeated with the returned page token until none is left.
                        var response = await GoogleRequestHelper.Execute(ct => request.ExecuteAsync(ct), CancellationToken);
                        if (response.Comments != null)
                            fileComments.AddRange(response.Comments);
                        request.PageToken = response.NextPageToken;
                    }
                    while (!string.IsNullOrEmpty(request.PageToken));

                    // Files without comments get no entry, so readers must handle a missing key.
                    if (fileComments.Any())
                        comments[file.Id] = fileComments;
                    StatusAccumulator.SuccessItem();
                }
                catch (GoogleApiException e)
                {
                    // Only API errors are caught. The file is left out, Progress still advances,
                    // and other exceptions end the task.
                    FailureOccured(string.Format("Reading the comments of '{0}' failed.", file.Name), e);
                }
                ++Progress;
            }

            return comments;
        }
    }
}
