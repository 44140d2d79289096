// The namespace of the device content requests. AndroidDeviceHelper imports it; the requests it
// makes (folder listing, file pull) are the sync connections in the Sync namespace.
namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.ContentRequest
{
}
