using System.ComponentModel;
using System.Xml.Serialization;

namespace ElsaTia {
	public class Contact {
		[XmlAttribute()]
		public string About { get; set; }
		[XmlAttribute()]
		public string Uin { get; set; }
		[XmlAttribute()]
		public string Email { get; set; }
		[XmlAttribute()]
		public string HomePage { get; set; }
		[XmlText()]
		public string FirstName { get; set; }
		[XmlAttribute()]
		public string LastName { get; set; }
		[XmlAttribute()]
		public string Country { get; set; }

		// mark as XmlIgnore in order to get rid of fake serializing in the output
		[XmlIgnore]
		public bool? IsOwner { get; set; } = null;

		// will serialize as attribute
		[XmlAttribute("IsOwner")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsOwnerSerialized {
			get => IsOwner.Value;
			set => IsOwner = value;
		}

		// but only if it has a value
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeIsOwnerSerialized() => IsOwner.HasValue;
	}
}
