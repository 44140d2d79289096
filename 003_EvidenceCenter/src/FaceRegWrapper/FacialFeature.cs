using System.Xml.Serialization;

namespace FaceRegWrapper
{
	/// <summary>
	/// Facial features to detect
	/// </summary>
	public enum FacialFeature
	{
		/// <summary>
		/// Face or some part of the face not found
		/// </summary>
		[XmlEnum("0")]
		NotDetected = 0,

		/// <summary>
		/// Face or some part of the face found successfully
		/// </summary>
		[XmlEnum("1")]
		Detected = 1,

		/// <summary>
		/// FacialFeature skipped on the stage of detection
		/// </summary>
		[XmlEnum("2")]
		Skipped = 2
	}
}
