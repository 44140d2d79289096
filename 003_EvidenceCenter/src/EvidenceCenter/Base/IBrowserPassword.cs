/*
 * Describes a saved browser login: its host, login, field names, passphrase, decryption flag,
 * usage count, and optional UTC times for creation, last use and change.
 */
using System;

namespace EvidenceCenter.Base
{
    public interface IBrowserPassword : IBrowserArtifact
    {
        string Hostname { get; }
        string Login { get; }
        string PasswordField { get; }
        string PassPhrase { get; }
        string UserNameField { get; }
        bool Decrypted { get; }


        /// <summary>
        /// Nullable UTC times, so an unknown time is null.
        /// </summary>
        DateTime? CreatedTimeUtc { get; }

        DateTime? LastUsedTimeUtc { get; }

        DateTime? ChangedTimeUtc { get; }

        int AccessCount { get; }
    }
}
