/*
 * Holds the raw, settable results of checking an image for forgery: software tags, camera maker
 * and model, summary and details text, an answer, creation and modification dates, a PDF report
 * path, and several match flags.
 */
using System;

namespace EvidenceCenter.ApplicationClient.Task.Forgery
{
	public interface IForgeryDetectionRawData
    {
		#region properties

		string[] SoftTags { get; set; }
		string Manufacturer { get; set; }
		string Model { get; set; }
		double Modified { get; set; }
		string Summary { get; set; }
		string Details { get; set; }
		string Answer { get; set; }
		DateTime CreationDate { get; set; }
		DateTime ModificationDate { get; set; }

        /// <summary>
        /// Width and height appear twice: once as Actual and once as Metadata.
        /// </summary>
        int ActualWidth { get; set; }
		int ActualHeight { get; set; }
		int MetadataWidth { get; set; }
		int MetadataHeight { get; set; }

        bool IsCompressionMatch { get; set; }
		bool IsMetadataMatch { get; set; }
		bool IsResolutionMatch { get; set; }
		bool IsThumbnailMatch { get; set; }

        string PdfReportPath { get; set; }

		#endregion
	}
}
