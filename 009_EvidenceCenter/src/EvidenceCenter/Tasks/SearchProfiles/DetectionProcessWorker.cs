using ProtoBuf;

namespace EvidenceCenter.Tasks.SearchProfiles
{
	[ProtoContract]
	internal partial class DetectionProcessWorker : BaseApplicationWorker
	{
	}
}
