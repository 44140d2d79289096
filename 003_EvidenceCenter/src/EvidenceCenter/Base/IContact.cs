using System;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Contact from a messenger or mail source; equality and ordering come from IEquatable and
    /// IComparable.
    /// </summary>
    public interface IContact : IProfileItemKeyAbstraction, IArtifactPathProvider, IEquatable<IContact>, IComparable<IContact>, IPerson
    {
        string DisplayName { get; }
        int ParentId { get; }
        int EntityId { get; }
        string Mood { get; }
        int AuthorizedContactsCount { get; }
        /// <summary>
        /// Stored as a number, unlike the TimeZoneInfo used by profiles.
        /// </summary>
        int Timezone { get; }
        int PopularityOrder { get; }

        /// <summary>
        /// DateTime, not nullable; the source decides the value used when nothing is recorded.
        /// </summary>
        DateTime Birthday { get;}

        DateTime ProfileTimestamp { get; }
        DateTime LastOnlineTimestamp { get; }
        DateTime LastUsedTimestamp { get; }
        DateTime MoodTimestamp { get; }
        DateTime AuthRequestTimestamp { get; }
        DateTime AuthRequestSentTimestamp { get; }
        DateTime AuthRequestReceivedTimestamp { get; }
        DateTime AvatarTimestamp { get; }

        DateTime RegistrationTime { get; }


        /// <summary>
        /// Gets country where IP was detected 
        /// </summary>
        string IpCountry { get; }

        /// <summary>
        /// True when the contact stands for a group.
        /// </summary>
        bool IsGroupContact { get; }

        IDisk Disk { get; }

        int DiskId { get; }

        /// <summary>
        /// Selected type of item: Avatar, UIN or E-mail
        /// </summary>
        int SelectedItem { get; set; }


        ContactConnectionType Origin { get; }

        MessengerType MessengerType { get; }
        MailClientType MailClientType { get; }

        /// <summary>
        /// Returns an SQL fragment that selects this contact's items.
        /// </summary>
        string GetSliceCriterionsSql();

        /// <summary>
        /// Save contact into current history
        /// </summary>
        void Save();

        /// <summary>
        /// Updates contact in current history.
        /// </summary>
        /// <remarks>Doesn't work with security fields (password, decrpted, locked). 
        /// Use corresponded methods.</remarks>
        /// <param name="fields">If null then update everything except contact_id.</param>
        void Update(IEnumerable<string> fields, IEnumerable<object> values);
    }
}
