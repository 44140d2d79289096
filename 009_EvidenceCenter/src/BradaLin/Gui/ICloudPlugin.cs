using System.Collections.Generic;

namespace BradaLin.Gui
{
    /// <summary>
    /// Plugin entry for iCloud; a new list of its protocols is built on every read.
    /// </summary>
    internal sealed class ICloudPlugin : CloudPlugin
    {
        public const string Name = "iCloud";

        public IList<Protocol> Protocols
        {
            get
            {
                return new List<Protocol>
                           {
                               new ICloudBackupInfoProtocol()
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
