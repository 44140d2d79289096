using System.Collections.Generic;

namespace EvidenceCenter.Acquisition.CloudImager
{
    /// <summary>
    /// What one protocol of a cloud runs with: its sign-in data and the capabilities to download.
    /// </summary>
    public class ProtocolSettings
    {
        /// <summary>
        /// Key of the protocol (ProtocolFactory.GetProtocolKey); the protocol is rebuilt from it.
        /// </summary>
        public string ProtocolKey { get; set; }

        public string AuthenticationMethodKey { get; set; }

        public AuthenticationSettings AuthenticationSettings { get; set; }

        /// <summary>
        /// Keys of the capabilities to download; null means all of them.
        /// </summary>
        public List<string> SelectedCapabilities { get; set; }
    }
}
