using EvidenceCenter.CarverEngine.Base;

namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// Handles a message sent by a carver
    /// </summary>
    public delegate void MessageHandler(CarverMessage message);

    /// <summary>
    /// Carver notifies, about entries found inside may unallocated space, via IMessageSender interface
    /// </summary>
    public interface IMessageSender
    {
        /// <summary>
        /// Nofities that the carver has found something in unallocated data
        /// </summary>
        event MessageHandler MessageSent;
    }

}
