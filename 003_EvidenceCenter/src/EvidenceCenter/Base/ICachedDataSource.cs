using System;
using Fennetor.IO.Driver.Interface;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Providing cached access to data. Used for acceleration issues.
    /// </summary>
    public interface ICachedDataSource: IDataSource, IDisposable
    {
        /// <summary>
        /// Disk identifier according to history database.
        /// </summary>
        int DiskId { get; }
        /// <summary>
        /// Cache-less access to data.
        /// </summary>
        IDataSource CachedSource { get; }
    }
}
