/*
 * Describes a call as a contact connection with a duration, a UTC time, a direction, and sender
 * and receiver UINs.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base
{
    public interface ICallEntry : IContactConnection
    {     
        int Duration { get; }

        DateTime TimeUtc { get; }

        IsSentType IsSent { get; }

        string FromUin { get;}
 
        string ToUin { get;}      
    }
}
