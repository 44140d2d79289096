/*
 * Describes one backup for XML serialization: the path as element text, type and hash attributes,
 * optional key/value metadata and attached cloud files. The path can be switched between absolute
 * and relative form through PathHelper.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace ElsaTia {
	public class Backup : IPathContainer {
		[XmlText()]
		public string Path { get; set; }
		[XmlAttribute()]
		public BackupType Type { get; set; }

		/// <summary>
		/// XmlSerializer calls this method by name and leaves out the Files element when the list
		/// is null or empty.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFiles() => Files != null && Files.Any();

		[XmlAttribute()]
		public string Sha1 { get; set; }
		[XmlAttribute()]
		public string Md5 { get; set; }
		[XmlIgnore()]
		public Dictionary<string, string> Metadata {
			get {
				if (MetadataList == null)
					return null;
				return MetadataList.ToDictionary(item => item.Key, item => item.Value);
			}
			set => MetadataList = value != null
					? value.Select(pair => new KeyValueItem(pair.Key, pair.Value)).ToList()
					: null;
		}

		[XmlArray("Metadata")]
		[XmlArrayItem("Pair")]
		public List<KeyValueItem> MetadataList { get; set; }

		public void ConvertAllAbsolutePathsIntoRelative(string basePath) {
			Path = PathHelper.GetRelativePath(Path, basePath);
		}

		public void ConvertAllRelativePathsIntoAbsolute(string basePath) {
			Path = PathHelper.GetAbsolutePath(Path, basePath);
		}

		[XmlArray()]
		[XmlArrayItem(typeof(CloudFile))]
		public List<CloudFile> Files { get; set; } = new List<CloudFile>();
	}
}
