/*
 * Distinguishes IP connections (0) from Wi-Fi connections (1).
 */
namespace EvidenceCenter.DataModel.NetworkConnections
{
	public enum NetworkConnectionType
	{
		Ip = 0x0,
		WiFi = 0x1,
	}
}
