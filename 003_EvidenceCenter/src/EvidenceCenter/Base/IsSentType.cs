namespace EvidenceCenter.Base
{
	/// <summary>
	/// Direction of a message or call, as seen from the device owner.
	/// </summary>
	public enum IsSentType
	{
		Unknown,
		In,
		Out
	}
}
