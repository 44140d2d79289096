using ProtoBuf;

namespace EvidenceCenter.Tasks.Filtering
{
	[ProtoContract]
	internal abstract partial class SearchProfilesProcessWorker : BaseApplicationWorker
	{
	}
}
