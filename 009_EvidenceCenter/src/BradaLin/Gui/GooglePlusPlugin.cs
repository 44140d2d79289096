using System.Collections.Generic;
using EvidenceCenter.Acquisition.CloudImager.CloudPluginInterface;
using EvidenceCenter.Properties;

namespace BradaLin.Gui
{
    /// <summary>
    /// Plugin entry for Google Plus; its only protocol is GooglePlusProtocol, and a new list is
    /// built on every read of Protocols.
    /// </summary>
    internal sealed class GooglePlusPlugin : CloudPlugin
    {
        public const string Name = "Google Plus";

        public IList<Protocol> Protocols
        {
            get
            {
                return new List<Protocol>
                           {
                               new GooglePlusProtocol()
                           };
            }
        }

        public string CloudName
        {
            get
            {
                return Name;
            }
        }
    }
}
