// The namespace of the rooted physical dump. AndroidRootedDdAcquisitionHost imports it; the dump
// itself is done by the imagers in the RootAcquisition namespace.
namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.RootedPhysicalDump
{
}
