
/*
 * Kinds of browser artifacts, and the base contract by which each profile item reports its kind.
 */
namespace EvidenceCenter.Base
{
    public enum BrowserArtifactType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no artifact type.
        /// </summary>
        Url = 1,        
        Cookie,
        Password,
        Cache,
        Favorite,
        TypedUrl,
        FormValue,
        Download,
        TopSites,
        CreditCard,
        Session,
        Screenshot,
    }   
    
    public interface IBrowserArtifact : IProfileItemKeyAbstraction
    {
        BrowserArtifactType ArtifactType { get; }
    }
}
