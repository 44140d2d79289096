/*
 * Describes a saved payment card with its CVV, address, card name, number, account, cardholder,
 * and UTC expiry and creation dates.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.Base
{
    public interface ICreditCard : IProfileItemKeyAbstraction, IOverviewItem, IArtifactPathProvider
    {
        string Cvv { get; }

        string Address { get; }

        /// <summary>
        /// CardName is a separate member from Cardholder below.
        /// </summary>
        string CardName { get; }

        /// <summary>
        /// The number and CVV are plain strings.
        /// </summary>
        string CardNumber { get; }

        string Account { get; }

        /// <summary>
        /// Datetime in UTC
        /// </summary>
        DateTime ExpirationDateUtc { get; }

        /// <summary>
        /// Datetime in UTC
        /// </summary>
        DateTime CreatedDateUtc { get; }

        string Cardholder { get; }
    }
}
