/*
 * Holds field-name strings for browser artifacts as constants, so code that reads or writes these
 * fields uses one spelling.
 */
namespace EvidenceCenter.DataModel.Browser
{
	public static class BrowserArtifactFields
	{
		public const string CategoryField = "UrlCategory";
		public const string SearchEngineTypeField = "SearchEngineType";
		public const string ArtifactTypeIdField = "ArtifactTypeId";
		public const string MimeTypeField = "MimeType";
	}
}
