/*
 * Tells whether a party is the sender, the receiver or undefined.
 */
namespace EvidenceCenter.Base.ArtifactPathes.Modes
{
    /// <summary>
    /// Sender is 0, so an unset value reads as Sender, not Undefined.
    /// </summary>
    public enum Sender
    {
        Sender,
        Receiver,
        Undefined,
    }
}
