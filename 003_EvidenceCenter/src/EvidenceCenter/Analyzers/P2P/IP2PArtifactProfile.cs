/*
 * Numbers peer-to-peer artifact kinds and lets a profile report its kind.
 */
namespace EvidenceCenter.Analyzers.P2P
{
    public enum P2PArtifactType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no named member.
        /// </summary>
        TorrentFile = 1,
        Emule,
        Shareaza,
        AresGalaxy,
        Gigatribe
    }

    public interface IP2PArtifactProfile
    {
        P2PArtifactType P2PArtifactType { get; }
    }
}
