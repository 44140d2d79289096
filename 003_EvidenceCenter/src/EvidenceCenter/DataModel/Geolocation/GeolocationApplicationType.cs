/*
 * Identifies which maps or taxi application, on Android or iOS, a geolocation record came from.
 */
namespace EvidenceCenter.DataModel.Geolocation
{
	public enum GeolocationApplicationType
	{
		AndroidGoogleMaps = 0x0,
		iOsGoogleMaps = 0x1,
		iOsAppleMaps = 0x2,
		IPhoneGettaxi = 0x3,
	}
}
