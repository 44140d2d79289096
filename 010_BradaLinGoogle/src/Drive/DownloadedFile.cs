/*
 * Pairs a Drive file's metadata with a path string; both are set once at construction.
 */
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
	public sealed class DownloadedFile
	{
		public DownloadedFile(File metaInformation, string path)
		{
			MetaInformation = metaInformation;
			Path = path;
		}

		public File MetaInformation { get; }

		public string Path { get; }
	}
}
