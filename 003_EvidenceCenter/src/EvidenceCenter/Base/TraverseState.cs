/*
 * Outcome of a traversal: finished with errors, cancelled, or completed.
 */
namespace EvidenceCenter.Base
{
  using System.Diagnostics.CodeAnalysis;

  public enum TraverseState
  {
    HasErrors,
    Cancelled,
    Completed    
  }
}
