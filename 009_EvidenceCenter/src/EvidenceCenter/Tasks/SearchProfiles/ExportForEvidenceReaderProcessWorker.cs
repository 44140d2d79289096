using ProtoBuf;

namespace EvidenceCenter.Tasks.SearchProfiles
{
	[ProtoContract]
	internal abstract partial class ExportForEvidenceReaderProcessWorker : BaseApplicationWorker
	{
	}
}
