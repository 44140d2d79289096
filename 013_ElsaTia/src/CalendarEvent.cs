/*
 * One calendar event for XML, with the notes written as element text and every other field written
 * as an attribute.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia {
	public class CalendarEvent {
		[XmlAttribute()]
		public string Recurrence { get; set; }
		[XmlAttribute()]
		public string Organizer { get; set; }
		[XmlAttribute()]
		public string Location { get; set; }
		[XmlAttribute()]
		public string Description { get; set; }
		[XmlText()]
		public string Notes { get; set; }
		[XmlAttribute()]
		public DateTime StartTimeUtc { get; set; }
		[XmlAttribute()]
		public DateTime EndTimeUtc { get; set; }
	}
}
