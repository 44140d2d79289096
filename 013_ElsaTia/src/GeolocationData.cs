using System.Xml.Serialization;

namespace ElsaTia {
	/// <summary>
	/// One reported position of a device. The description travels as the element text.
	/// </summary>
	public class GeolocationData {
		[XmlAttribute()]
		public double Latitude { get; set; }
		[XmlAttribute()]
		public double Longitude { get; set; }
		[XmlText()]
		public string Description { get; set; }
	}
}
