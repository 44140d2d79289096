using ProtoBuf;

namespace EvidenceCenter.Tasks.Extraction
{
	[ProtoContract]
	internal abstract partial class ExtractDataProcessWorker : BaseApplicationWorker
	{
	}
}
