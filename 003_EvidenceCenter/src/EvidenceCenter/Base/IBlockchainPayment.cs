/*
 * Describes a blockchain payment with its block, hash, and UTC and local times.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Geolocation;

namespace EvidenceCenter.Base
{
    public interface IBlockchainPayment: IPayment, IProfileItemKeyAbstraction, IOverviewItem, IArtifactPathProvider, IKeyAbstraction
    { 
        string Block { get;}
        string Hash { get;}
        /// <summary>
        /// Both times are non-nullable and are given separately as UTC and local.
        /// </summary>
        DateTime TimeUtc { get;}
        DateTime TimeLocal { get;}
  
    }
}
