/*
 * URL categories pinned to explicit values from 0 to 11, with Unrecognized as 0.
 */
namespace EvidenceCenter.Base
{
	public enum UrlCategory
	{
		Unrecognized = 0,
		SearchEngine = 1,
		WebMail = 2,
		LocationArtifacts = 3,
		SocialNetwork = 4,
		NewsSites = 5,
		TorServices = 6,
		ThumbnailViewer = 7,
		FormValue = 8,
		Video = 9,
		MessengerService = 10,
        /// <summary>
        /// Values are explicit, so new members must use numbers not yet taken.
        /// </summary>
        MediaSites = 11,
	}
}
