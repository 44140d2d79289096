using ProtoBuf;

namespace EvidenceCenter.Tasks.Extraction
{
	[ProtoContract]
	internal partial class ExtractDataProcessWorker : BaseApplicationWorker
	{
	}
}
