/*
 * Identifies a generated hash by the file record id it belongs to.
 */
namespace EvidenceCenter.Base
{
    public interface IGeneratedHashInfo
    {
        long DbFileId { get; }
    }
}
