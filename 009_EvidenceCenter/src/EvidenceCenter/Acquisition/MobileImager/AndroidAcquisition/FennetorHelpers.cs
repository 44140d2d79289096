// The Fennetor helpers namespace. AndroidAcquisitionHost imports it; the helpers it calls come
// from EvidenceCenter.Helpers and the global namespace.
namespace FennetorHelpers
{
}
