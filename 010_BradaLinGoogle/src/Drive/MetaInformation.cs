/*
 * Holds what the image conversion reads: account info, file metadata and comments keyed by file
 * id. Only DownloadedFiles can be replaced after construction.
 */
using System.Collections.Generic;
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
	public sealed class MetaInformation
	{
		public MetaInformation(About about, ICollection<File> files, IDictionary<string, IList<Comment>> comments)
		{
			About = about;
			Files = files;
			Comments = comments;
		}

		public About About { get; }

		public ICollection<File> Files { get; }

		public ICollection<DownloadedFile> DownloadedFiles { set; get; }

		public IDictionary<string, IList<Comment>> Comments { get; }
	}
}
