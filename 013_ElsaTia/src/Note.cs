using System;
using System.Xml.Serialization;

namespace ElsaTia {
	public class Note {
		[XmlAttribute()]
		public string Title { get; set; }
		[XmlText()]
		public string Body { get; set; }
		[XmlAttribute()]
		public DateTime CreationDateUtc { get; set; }
		[XmlAttribute()]
		public DateTime ModificationDateUtc { get; set; }

		// mark as XmlIgnore in order to get rid of fake serializing in the output
		[XmlIgnore]
		public int? CloudFileId { get; set; } = null;

		// will serialize as attribute
		[XmlAttribute("CloudFileId")]
		public string CloudFileIdString {
			// A missing id is written as an empty attribute. Any other non-numeric text makes
			// int.Parse throw on load.
			get => CloudFileId?.ToString() ?? string.Empty;
			set => CloudFileId = string.IsNullOrEmpty(value)
					? (int?)null
					: int.Parse(value);
		}
	}
}
