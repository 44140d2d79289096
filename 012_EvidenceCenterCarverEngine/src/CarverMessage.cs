/*
 * Carries a carver's finding to its subscribers: the sending carver plus the offset and length of
 * the found entry.
 */
using EvidenceCenter.CarverEngine.Base;

namespace EvidenceCenter.CarverEngine
{
    public enum CarverMessageType
    {
        EntryFound,
        EntryFoundAt
    }

    public class CarverMessage
    {
        public Carver Sender { get; private set; }
        public CarverMessageType Type { get; private set; }
        public long EntryOffset { get; private set; }
        public long EntryLength { get; private set; }

        private CarverMessage(Carver sender, CarverMessageType type, long offset)
        {
            Sender = sender;
            Type = type;
            EntryOffset = offset;
        }

        /// <summary>
        /// The only public constructor tags every message EntryFoundAt, so a message built here
        /// always holds both the offset and the length.
        /// </summary>
        public CarverMessage(Carver sender, long offset, long entryLength) : this (sender, CarverMessageType.EntryFoundAt,  offset)
        {
            EntryLength = entryLength;
        }
    }
}
