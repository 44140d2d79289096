/*
 * Describes a geolocation profile with a settable source application, a key abstraction type for
 * its data and an item count.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Geolocation
{
	public interface IGeolocationDataProfile : IProfile
	{
		GeolocationApplicationType ApplicationType { get; set; }
		KeyAbstractionType GeolocationDataType { get; }
		int GetItemsCount();
	}
}
