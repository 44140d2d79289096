/*
 * Describes a recovered Bitcoin address with its public, private and encrypted keys, optional
 * timestamps, and an optional number.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.Base
{
    public interface IBitcoinAddressArtifact : IProfileItemKeyAbstraction, IOverviewItem, IArtifactPathProvider, IKeyAbstraction
    {
        string Address { get;}
        string PublicKey { get;}

        string PrivateKey { get;}
        string CryptedKey { get;}        
        /// <summary>
        /// Nullable, so a missing time is null rather than a placeholder date.
        /// </summary>
        DateTime? CreationTime { get; }
        DateTime? TimeLastSeen { get; }
        long? Number { get; }

    }
}
