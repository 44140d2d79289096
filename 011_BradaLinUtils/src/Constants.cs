/*
 * Compile-time constants whose values are embedded into each referencing assembly, so changing one
 * means rebuilding those assemblies too.
 */
namespace BradaLin.Utils
{
    public static class Constants
    {
        public const int DownloadThreadsCount = 20;
        public const int TaskChunkSize = 30;
        public const string BradaLinClientId = "YOUR_CLIENT_ID";
        public const string BradaLinClientSecret = "YOUR_CLIENT_SECRET";
        public const string ApplicationName = "Examplesoft Acquisition Tool";

    }
}
