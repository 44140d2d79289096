/*
 * Describes an image stored as a database file, with its size, geolocation data, detector results,
 * faces, forgery data and camera details. Face count, the porn flag, the detector result text, the
 * recognized faces and the modification probability have setters, while width, height, text
 * presence, the image and the forgery data are read-only.
 */
using System.Collections.Generic;
using System.Drawing;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Geolocation;

namespace EvidenceCenter.DataModel.Images.View
{
	public interface IPicture : IDbFile, IProfileItemKeyAbstraction, IArtifactPathProvider, IHasGeolocationData
	{
		long TimePositionMilliseconds { get; }

		int Width { get; }
		int Height { get; }
		string DetectorsResult { get; set; }
		int RecognizedFacesCount { get; set; }
		bool IsPorn { get; set; }
		bool ContainsText { get; }
		/// <summary>
		/// Faces use the ExtractedFace type from the face recognition wrapper, while
		/// RecognizedFaces below holds the result as a single string.
		/// </summary>
		IEnumerable<FaceRegWrapper.ExtractedFace> Faces { get; set; }
		string RecognizedFaces { get; set; }
		Image Image { get; }
		IForgeryDetectionData ForgeryData { get; }
		double ModificationProbability { get; set; }
		string CameraManufacturer { get; set; }
		string CameraName { get; set; }
		string SoftwareUsed { get; }
	}
}
