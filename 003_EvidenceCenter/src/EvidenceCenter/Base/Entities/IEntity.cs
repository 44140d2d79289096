namespace EvidenceCenter.Base.Entities
{
  using System.Collections.Generic;
  using EvidenceCenter.Base.Entities;

  /// <summary>
  /// An entity groups several contacts that belong to one person, behind the same IPerson surface.
  /// </summary>
  public interface IEntity : IPerson
  {
    // unified interface for contact and entity
    string DisplayName { get; set; }

    string Description { get; set; }

    IList<IContact> Contacts { get; }
  }
}
