using System;

namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// Event arguments provided to callback, which is invoked when new data are available in cache
    /// </summary>
    public sealed class DataAvailableEventArgs : EventArgs
    {
        /// <summary>
        /// The buffer is shared with the reader, not copied. Only the first BytesRead bytes are
        /// valid.
        /// </summary>
        public byte[] Data { get; private set; }
        public Int32 BytesRead { get; private set; }
        public Boolean FinalizeSource { get; private set; }
        /// <summary>
        /// Offset is the absolute source position of Data[0].
        /// </summary>
        public Int64 Offset { get; private set; }

        /// <summary>
        /// Creates a new instance of arguments
        /// </summary>
        /// <param name="data">Cache's buffer</param>
        /// <param name="bytesRead">Count of available bytes in the buffer</param>
        public DataAvailableEventArgs(byte[] data, Int32 bytesRead, Int64 offset, Boolean finalizeSource = false)
        {
            // With null data, every property stays at its default: BytesRead 0 and FinalizeSource
            // false. Consumers treat BytesRead <= 0 as end of stream.
            if (data == null)
                return;

            this.Data = data;
            this.BytesRead = bytesRead;
            this.Offset = offset;
            this.FinalizeSource = finalizeSource;
        }
    }
}
