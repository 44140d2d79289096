/*
 * A voice mail that is a contact connection backed by a stored file, with its duration, UTC time,
 * and sender and receiver identifiers.
 */
namespace EvidenceCenter.Base
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;

    public interface IVoiceMailEntry : Entities.IContactConnection, IDbFileItemKeyAbstraction
    {
        int Duration { get; }
        DateTime TimeUtc { get; }

        string FromUin { get; }
        string ToUin { get; }
    }
}
