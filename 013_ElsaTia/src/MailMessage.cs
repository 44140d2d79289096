using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ElsaTia {
	/// <summary>
	/// One downloaded mail. From, To, Subject and the date are attributes, while the body travels
	/// as the element text.
	/// </summary>
	public class MailMessage {
		[XmlAttribute()]
		public string Id { get; set; }
		[XmlAttribute()]
		public string ThreadId { get; set; }
		/// <summary>
		/// Size in bytes as reported by the server, or -1 when unknown.
		/// </summary>
		[XmlAttribute()]
		public int SizeEstimate { get; set; }
		[XmlAttribute()]
		public string From { get; set; }
		[XmlAttribute()]
		public string To { get; set; }
		[XmlAttribute()]
		public string Subject { get; set; }
		[XmlAttribute()]
		public DateTime UtcDateTime { get; set; }
		[XmlText()]
		public string Body { get; set; }

		[XmlArray("Labels")]
		[XmlArrayItem("Label")]
		public List<string> LabelIds { get; set; } = new List<string>();

		/// <summary>
		/// Every value of each header name, in order of appearance.
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, List<string>> Headers { get; set; } = new Dictionary<string, List<string>>();

		/// <summary>
		/// Headers as XmlSerializer can write them: one item per value. An array, so that reading
		/// goes through the setter.
		/// </summary>
		[XmlArray("Headers")]
		[XmlArrayItem("Header")]
		public KeyValueItem[] HeaderItems {
			get => Headers?.SelectMany(header => header.Value.Select(value => new KeyValueItem(header.Key, value))).ToArray();
			set => Headers = value?.GroupBy(item => item.Key).ToDictionary(group => group.Key, group => group.Select(item => item.Value).ToList());
		}
	}
}
