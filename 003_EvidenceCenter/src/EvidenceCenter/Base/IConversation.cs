/*
 * Describes one messenger message as a contact connection. It carries attachments, can be compared
 * and tested for equality, and may hold geolocation data. It gives local and UTC times, sender and
 * receiver UINs and nicks, text, direction, IP addresses, artifact type, messenger type, deletion
 * flag and read status.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.Geolocation;

namespace EvidenceCenter.Base
{
    public interface IConversation : IContactConnection, IAttachsContainer, IComparable<IConversation>, IEquatable<IConversation>, IHasGeolocationData
    {      
        /// <summary>
        /// The same moment is given twice, as local time and as UTC time.
        /// </summary>
        DateTime LocalTime { get;}

        DateTime UtcTime { get;}
 
        string FromUin { get;}
 
        string ToUin { get;}

        /// <summary>
        /// new hides a FromNick member of an inherited interface with this read-only string.
        /// </summary>
        new string FromNick { get; }

        new string ToNick { get;}

        string Text { get;}
        
        /// <summary>
        /// Returns a shortened form of Text.
        /// </summary>
        string ShortMessageText();
    

        /// <summary>
        /// Settable, unlike most members here.
        /// </summary>
        IsSentType Sent{ get; set;}

        IContact Contact { get; }

        string GetAuthor();

        string Participants { get;}
        string Uin{get; set;}

        /// <summary>
        /// The artifact type is given both as a raw int id and as the ImArtifactType enum.
        /// </summary>
        int ArtifactTypeId { get; }


        ImArtifactType ArtifactType { get; }

        /// <summary>
        /// Internal and external IP addresses are kept apart for each direction, as strings.
        /// </summary>
        string InternalFromIp{ get;}

        string ExternalFromIp{ get;}

        string InternalToIp{ get;}

        string ExternalToIp{ get;}
      
        MessengerType MessengerType { get; }

        bool IsDeleted{ get; }

        /// <summary>
        /// Get Read Status corresponding to item
        /// </summary>
        ReadStatus ReadStatus { get;}
    }
}
