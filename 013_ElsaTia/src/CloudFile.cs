using System.Threading;
using System.Xml.Serialization;

namespace ElsaTia {
	/// <summary>
	/// Ids are only assigned by the path constructor. The parameterless one, used by XmlSerializer,
	/// leaves Id at 0 or the stored value.
	/// </summary>
	public class CloudFile : IPathContainer {
		/// <summary>
		/// The counter is shared by every instance in the process. It is not reset after loading.
		/// </summary>
		private static int idCounter = 0;

		public CloudFile() { }

		public CloudFile(string filePath) {
			FilePath = filePath;
			Id = Interlocked.Increment(ref idCounter) - 1;
		}

		[XmlText()]
		public string FilePath { get; set; }

		[XmlAttribute()]
		public int Id {
			get { return id; }
			set {
				id = value;
				if (value >= idCounter) {
					idCounter = value + 1;
				}
			}
		}

		private int id;

		public void ConvertAllAbsolutePathsIntoRelative(string basePath) {
			FilePath = PathHelper.GetRelativePath(FilePath, basePath);
		}

		public void ConvertAllRelativePathsIntoAbsolute(string basePath) {
			FilePath = PathHelper.GetAbsolutePath(FilePath, basePath);
		}
	}
}
