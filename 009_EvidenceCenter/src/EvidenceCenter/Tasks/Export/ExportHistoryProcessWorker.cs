using ProtoBuf;

namespace EvidenceCenter.Tasks.Export
{
	[ProtoContract]
	public abstract partial class ExportHistoryProcessWorker : BaseApplicationWorker
	{
	}
}
