/*
 * Declares an enum with no named members; its default value is 0.
 */
namespace EvidenceCenter.Base.ArtifactPathes.Modes
{
    public enum URLCategoryType
    {
        
    }
}
