/*
 * Marks which side of a mail used a disposable address.
 */
namespace EvidenceCenter.Base
{
    public enum DisposableEmailEnum
    {
        /// <summary>
        /// SenderAndReceiver (3) equals Sender (1) OR Receiver (2) bitwise.
        /// </summary>
        None = 0,
        Sender = 1,
        Receiver = 2,
        SenderAndReceiver = 3
    }
}
