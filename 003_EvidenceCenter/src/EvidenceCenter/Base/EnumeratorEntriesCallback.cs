/*
 * Kinds of file-system entries, and the results a visitor returns to cancel, skip a branch or
 * continue.
 */
namespace EvidenceCenter.Base
{
    public enum FileSystemEntryType
    {
        Container,
        Folder,
        File,
        Process
    }

    public enum FileEntryVisitorResult
    {
        Cancel,
        SkipBranch,
        Continue
    }
}
