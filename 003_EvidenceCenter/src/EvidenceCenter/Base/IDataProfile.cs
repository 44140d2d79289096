/*
 * Exposes a data profile type and the device it belongs to.
 */
namespace EvidenceCenter.Base
{
    public interface IDataProfile
    {
        DataProfileType DataProfileType { get; }
        IDeviceKeyAbstraction Device { get; }
         
    }
}
