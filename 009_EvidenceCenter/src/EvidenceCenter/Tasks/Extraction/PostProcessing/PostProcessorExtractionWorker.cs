using ProtoBuf;

namespace EvidenceCenter.Tasks.Extraction.PostProcessing
{
	[ProtoContract]
	internal abstract partial class PostProcessorExtractionWorker : BaseApplicationWorker
	{
	}
}
