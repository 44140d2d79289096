namespace EvidenceCenter.Base.Entities
{
  public interface IPersonFilter
  {
    // if all filtered persons are returned, so no filter is applied, this property can be overrided to return true,
    // so there will be no calculations of filtered persons
    bool CanSkipFiltering { get; }

    bool IsVisiblePerson(IPerson person);

    bool IsVisibleEntity(IEntity entity);

    bool IsVisibleContact(IContact contact);

    /// <summary>
    /// True when every person that the other filter lets through is also let through by this one.
    /// This allows a filtered result to be reused.
    /// </summary>
    bool IsSupersetOf(IPersonFilter otherPersonFilter);
  }
}
