using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BradaLin.Utils;
using Google.Apis.Download;
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
    /// <summary>
    /// Saves the contents of every file that has some into the target folder, a few files at a
    /// time. Google documents are exported to the matching office format; folders and other Google
    /// items are skipped. A failed file yields a null entry.
    /// </summary>
    internal sealed class DownloadFilesTask : DownloaderTask<FilesTaskParams, List<DownloadedFile>>
    {
        /// <summary>
        /// Maps a Google document type to its export type and local extension. Google types not
        /// listed here are not downloaded.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, string>> ExportFormats = new Dictionary<string, Tuple<string, string>>
        {
            { "application/vnd.google-apps.document", Tuple.Create("application/vnd.openxmlformats-officedocument.wordprocessingml.document", ".docx") },
            { "application/vnd.google-apps.spreadsheet", Tuple.Create("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", ".xlsx") },
            { "application/vnd.google-apps.presentation", Tuple.Create("application/vnd.openxmlformats-officedocument.presentationml.presentation", ".pptx") },
            { "application/vnd.google-apps.drawing", Tuple.Create("image/png", ".png") }
        };

        /// <summary>
        /// Guards both usedPaths and Progress, because several files download at once.
        /// </summary>
        private readonly object namesLock = new object();
        /// <summary>
        /// Names that differ only in case count as taken.
        /// </summary>
        private readonly HashSet<string> usedPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        protected override async Task<List<DownloadedFile>> DoRun(FilesTaskParams input)
        {
            // Keeps non-Google files and exportable Google types. Folders drop out because their
            // type has no export format. A file with a null MIME type counts as non-Google.
            var files = input.Files.Where(file => !IsGoogleItem(file.MimeType) || ExportFormats.ContainsKey(file.MimeType)).ToList();
            // Set from the filtered list so that Progress can reach it.
            Estimation = files.Count;
            System.IO.Directory.CreateDirectory(input.TargetDirectory);

            // At most Constants.DownloadThreadsCount files are in flight at a time. Failed files
            // come back as null entries.
            var downloaded = await AsyncHelper.ProcessInChunks(files, file => DownloadFile(input, file), Constants.DownloadThreadsCount, CancellationToken);
            return downloaded.ToList();
        }

        private static bool IsGoogleItem(string mimeType)
        {
            return mimeType != null && mimeType.StartsWith("application/vnd.google-apps.", StringComparison.Ordinal);
        }

        private async Task<DownloadedFile> DownloadFile(FilesTaskParams input, File file)
        {
            Tuple<string, string> exportFormat;
            // Dictionary lookups throw on a null key, hence the empty string. exportFormat stays
            // null for ordinary files, which are then downloaded as they are.
            ExportFormats.TryGetValue(file.MimeType ?? string.Empty, out exportFormat);
            var path = LocalPath(input.TargetDirectory, file, exportFormat?.Item2);
            try
            {
                IDownloadProgress progress;
                // FileMode.Create overwrites a file already on disk.
                using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    progress = exportFormat == null
                        ? await input.Service.Files.Get(file.Id).DownloadAsync(stream, CancellationToken)
                        : await input.Service.Files.Export(file.Id, exportFormat.Item1).DownloadAsync(stream, CancellationToken);
                }

                // The stream is closed by now, so the partial file can be deleted. Cancellation is
                // rethrown after the delete and is not reported as a failure.
                if (progress.Status != DownloadStatus.Completed)
                {
                    System.IO.File.Delete(path);
                    CancellationToken.ThrowIfCancellationRequested();
                    FailureOccured(string.Format("Downloading '{0}' failed.", file.Name), progress.Exception);
                    return null;
                }

                StatusAccumulator.SuccessItem();
                return new DownloadedFile(file, path);
            }
            finally
            {
                // Runs on success, failure and exceptions alike, so every file advances Progress
                // once.
                lock (namesLock)
                    ++Progress;
            }
        }

        /// <summary>
        /// The file name made safe for the local disk; a name already taken gets the file id appended,
        /// e.g. "a.txt" becomes "a (1Xy).txt".
        /// </summary>
        private string LocalPath(string targetDirectory, File file, string extension)
        {
            var name = FileUtils.SanitizeFileName(string.IsNullOrEmpty(file.Name) ? file.Id : file.Name);
            if (extension != null && !name.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                name += extension;
            lock (namesLock)
            {
                var path = System.IO.Path.Combine(targetDirectory, name);
                // The first file keeps the plain name. Later files with the same name get the id
                // suffix.
                if (!usedPaths.Add(path))
                {
                    path = System.IO.Path.Combine(targetDirectory, string.Format("{0} ({1}){2}",
                        System.IO.Path.GetFileNameWithoutExtension(name), FileUtils.SanitizeFileName(file.Id), System.IO.Path.GetExtension(name)));
                    usedPaths.Add(path);
                }
                return path;
            }
        }
    }
}
