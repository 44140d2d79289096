using ProtoBuf;

namespace EvidenceCenter.Tasks.Filtering
{
	[ProtoContract]
	internal partial class SearchProfilesProcessWorker : BaseApplicationWorker
	{
	}
}
