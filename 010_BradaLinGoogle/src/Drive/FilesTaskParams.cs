using System.Collections.Generic;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
    /// <summary>
    /// What the per-file tasks work on: the signed-in service, the listed files and the folder to save to.
    /// </summary>
    internal sealed class FilesTaskParams
    {
        public FilesTaskParams(DriveService service, IList<File> files, string targetDirectory)
        {
            Service = service;
            Files = files;
            TargetDirectory = targetDirectory;
        }

        public DriveService Service { get; }

        public IList<File> Files { get; }

        public string TargetDirectory { get; }
    }
}
