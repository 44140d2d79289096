/*
 * Outcome of checking a document: valid, corrupted, invalid or not yet processed.
 */
namespace EvidenceCenter.Base
{
    public enum DocumentStatus
    {
        Valid,
        Corrupted,
        Invalid,
        NotProcessed
    }
}
