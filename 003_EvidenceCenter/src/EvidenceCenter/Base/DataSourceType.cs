/*
 * Tells whether data comes from a file, a process or a container.
 */
namespace EvidenceCenter.Base
{
    public enum DataSourceType
    {
        File = 0,
        Process = 1,
        Container = 2,
    }
}
