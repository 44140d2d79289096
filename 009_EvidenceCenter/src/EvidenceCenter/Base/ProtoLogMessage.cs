/*
 * Protobuf contract that carries one log message string as field 1.
 */
using ProtoBuf;

namespace EvidenceCenter.Base
{
	[ProtoContract]
	public class ProtoLogMessage
	{
		[ProtoMember( 1 )]
		public string Message;
	}
}
