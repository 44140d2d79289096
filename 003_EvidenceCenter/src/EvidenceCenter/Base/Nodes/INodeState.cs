/*
 * A named node with an integer state code.
 */
namespace EvidenceCenter.Base.Nodes
{
  using System.Diagnostics.CodeAnalysis;

  public interface INodeState
  {
    int State { get; }
    string NodeName { get; }
  }
}
