/*
 * Describes a browser profile: its browser type, the artifact types it contains, item counts per
 * type, and an optional selected type.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// global:: picks the IProfile declared in the global namespace.
    /// </summary>
    public interface IBrowserProfile : global::IProfile
    {
        /// <summary>
        /// Nullable, so null means no artifact type is selected.
        /// </summary>
        BrowserArtifactType? SelectedArtifactType { get; }

        IEnumerable<BrowserArtifactType> GetContainingArtifactTypes();
    
        int GetItemsCount(BrowserArtifactType artifactType);

        BrowserType BrowserType { get; }	
    }
}
