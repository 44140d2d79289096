using System.Collections.Generic;
using System.Linq;
using BradaLin.Gui;

namespace EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface
{
    /// <summary>
    /// Finds the plugin of a cloud by its name and builds protocols from their keys.
    /// </summary>
    public class ProtocolFactory
    {
        private static IEnumerable<CloudPlugin> Plugins
        {
            get
            {
                return new CloudPlugin[]
                    {
                        new GoogleDrivePlugin(),
                        new GooglePlusPlugin(),
                        new global::BradaLin.Gui.ICloudPlugin()
                    };
            }
        }

        /// <summary>
        /// Null for an unknown cloud name.
        /// </summary>
        public CloudPlugin PluginFromName(string cloudName)
        {
            return Plugins.FirstOrDefault(plugin => plugin.CloudName == cloudName);
        }

        /// <summary>
        /// A new instance of the protocol with the key; null for an unknown key.
        /// </summary>
        public Protocol ProtocolFromName(string protocolKey)
        {
            return Plugins.SelectMany(plugin => plugin.Protocols).FirstOrDefault(protocol => GetProtocolKey(protocol) == protocolKey);
        }

        /// <summary>
        /// The key is saved with the options, so it must not change: the protocol's class name.
        /// </summary>
        public static string GetProtocolKey(Protocol protocol)
        {
            return protocol.GetType().Name;
        }
    }
}
