/// <summary>
/// Identifies an item by Id and KeyAbstractionType, the first two fields ArtifactNameFormatter
/// writes into a path segment.
/// </summary>
public interface IKeyAbstraction
{
	KeyAbstractionType KeyAbstractionType { get; }
	int Id { get; }
}
