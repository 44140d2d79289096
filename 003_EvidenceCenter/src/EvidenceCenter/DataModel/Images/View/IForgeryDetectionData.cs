/*
 * Holds the result of an image forgery check: a possible source, software tags, an intervention
 * probability, text answer, details and summary, and four match flags for resolution, metadata,
 * compression and thumbnail.
 */
namespace EvidenceCenter.DataModel.Images.View
{
	public interface IForgeryDetectionData
	{
		string PossibleSourceName { get; }
		string[] SoftwareTags { get; }
		double InterventionProb { get; }
		string Answer { get; }
		string Details { get; }
		string Summary { get; }
		bool IsResolutionMatch { get; }
		bool IsMetadataMatch { get; }
		bool IsCompressionMatch { get; }
		bool IsThumbnailMatch { get; }
	}
}
