using ProtoBuf;

namespace EvidenceCenter.Tasks.Export
{
	[ProtoContract]
	public partial class ExportHistoryProcessWorker : BaseApplicationWorker
	{
	}
}
