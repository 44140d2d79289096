/*
 * Read-only personal details shared by contacts and entities: identifiers, names, phones,
 * location, profile text, gender, and an avatar file fetched through a method call.
 */
namespace EvidenceCenter.Base.Entities
{
  using System.Diagnostics.CodeAnalysis;

  public interface IPerson
  {
    /// <summary>
    /// ICQ, e-mail, for example.
    /// </summary>
    string Uin { get; }

    string FirstName { get; }

    string LastName { get; }

    /// <summary>
    /// Nick is the only settable member here, so a person can be renamed without touching the other
    /// fields.
    /// </summary>
    string Nick { get; set; }

    string Email { get; }

    string Phone1 { get; }

    string Phone2 { get; }

    string PhoneHome { get; }
    string PhoneOffice { get; }

    string Languages { get; }

    string Country { get; }

    string Province { get; }

    string City { get; }

    string About { get; }

    string HomePage { get; }

    string DeviceDescription { get; }

    IDbFile GetAvatar();

    GenderType Gender { get; }
  }
}
