using System.Collections.Generic;
using System.Linq;
using BradaLin.Gui;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;

namespace EvidenceCenter.Acquisition.CloudImager
{
    /// <summary>
    /// The chosen cloud, its sign-in method and the settings of each of its protocols.
    /// </summary>
    public class DownloaderSettings
    {
        public string CloudName { get; set; }

        public string AuthenticationMethodKey { get; set; }

        public List<ProtocolSettings> ProtocolSettings { get; set; } = new List<ProtocolSettings>();

        /// <summary>
        /// Null when nothing is stored for the key.
        /// </summary>
        public ProtocolSettings GetProtocolSettings(string protocolKey)
        {
            return ProtocolSettings.FirstOrDefault(settings => settings.ProtocolKey == protocolKey);
        }

        public ProtocolSettings GetProtocolSettings(Protocol protocol)
        {
            return GetProtocolSettings(ProtocolFactory.GetProtocolKey(protocol));
        }

        /// <summary>
        /// Stores the settings under the key, replacing what was stored for it.
        /// </summary>
        public void SetProtocolSettings(string protocolKey, ProtocolSettings settings)
        {
            settings.ProtocolKey = protocolKey;
            ProtocolSettings.RemoveAll(stored => stored.ProtocolKey == protocolKey);
            ProtocolSettings.Add(settings);
        }

        /// <summary>
        /// The stored settings of the protocols of the chosen cloud.
        /// </summary>
        public IEnumerable<ProtocolSettings> GetCloudProtocolsSettings()
        {
            var plugin = new ProtocolFactory().PluginFromName(CloudName);
            if (plugin == null)
                return Enumerable.Empty<ProtocolSettings>();
            var keys = plugin.Protocols.Select(ProtocolFactory.GetProtocolKey).ToList();
            return ProtocolSettings.Where(settings => keys.Contains(settings.ProtocolKey)).ToList();
        }
    }
}
