/*
 * Holds contact details as settable fields: birthday; cell, home, work and alternate phones; home,
 * work and alternate emails; homepages; faxes; home and work postal addresses; company; and social
 * handles.
 */
using System;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Contact information about contact.
    /// </summary>
    public interface IContactInfo : IKeyAbstraction
    {
        /// <summary>
        /// Contact that information belongs to.
        /// </summary>
        int ContactId { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so it has no null state for an unknown birthday.
        /// </summary>
        DateTime Birthday { get; set; }

        /// <summary>
        /// The phone, email and fax fields below are plain strings, with one field per slot rather
        /// than a list.
        /// </summary>
        string CellPhone { get; set; }
        string HomePhone { get; set; }
        string WorkPhone { get; set; }
        string AlternatePhone { get; set; }

        string HomeEmail { get; set; }
        string WorkEmail { get; set; }
        string AlternateEmail { get; set; }

        string Homepage { get; set; }

        string HomeFax { get; set; }
        string WorkFax { get; set; }

        /// <summary>
        /// The home address is stored as four separate parts: zip code, state, city and street.
        /// </summary>
        string ZipCode { get; set; }
        string State { get; set; }
        string City { get; set; }
        string StreetAddress { get; set; }

        /// <summary>
        /// The work address repeats the home address parts with a Work prefix, next to Company and
        /// WorkHomepage.
        /// </summary>
        string Company { get; set; }
        string WorkZipCode { get; set; }
        string WorkState { get; set; }
        string WorkCity { get; set; }
        string WorkStreetAddress { get; set; }
        string WorkHomepage { get; set; }

        /// <summary>
        /// Skype, Facebook, Twitter and Flickr each get their own string field.
        /// </summary>
        string Skype { get; set; }
        string Facebook { get; set; }
        string Twitter { get; set; }
        string Flickr { get; set; }

        /// <summary>
        /// Read-only object form of the settable ContactId above.
        /// </summary>
        IContact Contact { get; }
    }
}
