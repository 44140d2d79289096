/*
 * Process-wide replaceable logger, initially a TaskLogger appending to CloudDownloader.log in the
 * current directory.
 */
using Fennetor.IO.Driver;

namespace BradaLin.Utils
{
    public static class DownloaderGlobalLog
    {
        public static IIoLogger Log { get; set; } = new TaskLogger("CloudDownloader.log");
    }
}
