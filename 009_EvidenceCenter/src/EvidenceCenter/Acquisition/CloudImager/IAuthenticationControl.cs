using System;

namespace EvidenceCenter.Acquisition.CloudImager
{
    /// <summary>
    /// A control that collects the sign-in data of one authentication method and writes it into
    /// the protocol settings.
    /// </summary>
    public interface IAuthenticationControl
    {
        /// <summary>
        /// Raised when IsValid may have changed.
        /// </summary>
        event EventHandler ValidationStateChanged;

        bool IsValid { get; }

        void UpdateSettings(ProtocolSettings settings);

        /// <summary>
        /// Signs in where the method needs it before the download (the consent screen); true on
        /// success.
        /// </summary>
        bool Authenticate();

        void CancelAuthentication();

        void Fill(ProtocolSettings protocolSettings);
    }
}
