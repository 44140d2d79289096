using System;

namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// Reads data and supplies it to subscribers
    /// </summary>
    public interface IDataSourceProvider
        : IProgressReadingSender, IDisposable
    {
        /// <summary>
        /// Blocks until all data is read. Returns false if the source could not be opened.
        /// </summary>
        bool Start();

        /// <summary>
        /// Raised once per block, then once more with FinalizeSource true.
        /// </summary>
        event EventHandler<DataAvailableEventArgs> DataAvailable;
    }
}
