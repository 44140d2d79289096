using ProtoBuf;

namespace EvidenceCenter.Tasks.SearchHistory
{
	[ProtoContract]
	internal abstract partial class SearchProcessWorker : BaseApplicationWorker
	{
	}
}
