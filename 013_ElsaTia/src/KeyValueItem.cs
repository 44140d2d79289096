using System.Xml.Serialization;

namespace ElsaTia {
	/// <summary>
	/// One key and its value as XmlSerializer can write and read them back. KeyValuePair has no
	/// setters, so it would be written empty.
	/// </summary>
	public class KeyValueItem {
		public KeyValueItem() { }

		public KeyValueItem(string key, string value) {
			Key = key;
			Value = value;
		}

		[XmlAttribute()]
		public string Key { get; set; }
		[XmlText()]
		public string Value { get; set; }
	}
}
