using ProtoBuf;

namespace EvidenceCenter.Tasks.Extraction.PostProcessing
{
	[ProtoContract]
	internal partial class PostProcessorExtractionWorker : BaseApplicationWorker
	{
	}
}
