namespace EvidenceCenter.Base
{
    /// <summary>
    /// Records that a file belongs to a group, with a flag for the largest member, and Save.
    /// </summary>
    public interface IGeneratedHashRelationship
    {
        long DbFileId { get; }
        long GroupId { get; }
        bool IsLargest { get; }

        void Save();
    }
}
