/*
 * Describes a browser cookie: its host, key, value, secure marker, user name, internal file name
 * and size, access count, and optional dates.
 */
using System;

namespace EvidenceCenter.Base
{
    public interface ICookie : IBrowserArtifact
    {
        String Host { get; }

        /// <summary>
        /// Expiry and modification times each come in a UTC form and a local form, and all four are
        /// nullable.
        /// </summary>
        DateTime? ExpireDateUtc { get; }
        DateTime? ModifiedDateUtc { get; }
        DateTime? ExpireDateLocal { get; }
        DateTime? ModifiedDateLocal { get; }

        /// <summary>
        /// Secure is a string, not a bool.
        /// </summary>
        string Secure { get; }
        string CookieKey { get; }
        string Value { get; }

        /// <summary>
        /// These two dates have no UTC or local suffix.
        /// </summary>
        DateTime? CreationDate { get; }
        DateTime? LastVisitDate { get; }
        

        long AccessCount { get; }
        
        string UserName { get; }

        string FileName{ get; } //= internal file name

        long FileSize { get; }
    }
}
