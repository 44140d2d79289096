using System.Collections.Generic;

namespace BradaLin.Gui
{
    /// <summary>
    /// A cloud the examiner can choose, with the protocols that download its data.
    /// </summary>
    public interface CloudPlugin
    {
        IList<Protocol> Protocols { get; }

        string CloudName { get; }
    }
}
