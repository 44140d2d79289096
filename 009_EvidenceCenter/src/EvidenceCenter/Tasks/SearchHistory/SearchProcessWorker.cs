using ProtoBuf;

namespace EvidenceCenter.Tasks.SearchHistory
{
	[ProtoContract]
	internal partial class SearchProcessWorker : BaseApplicationWorker
	{
	}
}
