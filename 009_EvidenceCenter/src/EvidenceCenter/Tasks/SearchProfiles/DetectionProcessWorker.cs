using ProtoBuf;

namespace EvidenceCenter.Tasks.SearchProfiles
{
	[ProtoContract]
	internal abstract partial class DetectionProcessWorker : BaseApplicationWorker
	{
	}
}
