/*
 * Decides whether a single graph vertex is shown.
 */
namespace EvidenceCenter.Base.Entities
{
  public interface IVertexFilter
  {
    bool IsVisibleVertex(IGraphVertex vertex);
  }
}
