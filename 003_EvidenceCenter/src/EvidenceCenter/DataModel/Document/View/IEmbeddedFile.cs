/*
 * Describes a file embedded in a document as a file name plus its raw bytes.
 */
namespace EvidenceCenter.DataModel.Document.View
{
	public interface IEmbeddedFile
	{
		string FileName { get; }
		byte[] Data { get; }
	}
}
