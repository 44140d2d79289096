/*
 * A weighted link from one contact to another within a given profile, identified by ids.
 */
namespace EvidenceCenter.Base.Entities
{
  public interface IConnectionEdge : IKeyAbstraction
  {
    int SourceContactId { get; set; }

    int DestContactId { get; set; }

    int ProfileId { get; set; }

    int Weight { get; set; }
  }
}
