namespace EvidenceCenter.Base.Entities
{
  /// <summary>
  /// A predicate that decides whether a graph vertex is shown.
  /// </summary>
  public interface qweqweIVertexFilter
  {
    bool IsVisibleVertex(IGraphVertex vertex);
  }
}
