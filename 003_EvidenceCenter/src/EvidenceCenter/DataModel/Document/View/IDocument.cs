/*
 * Describes a document stored as a database file, with its document profile and a read-only list
 * of files embedded in it, plus a separate flag for testing whether any embedded files exist.
 */
using System.Collections.ObjectModel;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.DataModel.Document.View
{
	public interface IDocument : IDbFile, IProfileItemKeyAbstraction, IArtifactPathProvider
	{
		IDocumentProfile DocumentProfile { get; }
		ReadOnlyCollection<IDbFile> EmbeddedFiles { get; }

		bool HasEmbeddedFiles { get; }
	}
}
