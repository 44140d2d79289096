using System;
using System.Collections.Generic;

using Fennetor.IO.Driver.Interface;

using EvidenceCenter.Base;

namespace EvidenceCenter.CarverEngine.Data
{
    /// <summary>
    /// Stores data read by a DataSource and invokes callbacks when it is required by a carver
    /// </summary>
    public sealed class DataAccumulator
        : IDisposable
    {
        private IDataSourceProvider dataSource;

        /// <summary>
        /// This size is necessary to handle huge file footers and balance between speed and data to be stored.
        /// Cache size should be equal to 5 maximum entry size, because most of the carvers can handle up to 5 the
        /// same patterns in one place
        /// </summary>
        private const Int32 MAX_CACHE_SIZE = 5;

        /// <summary>
        /// Pointer to the start of cache buffer data
        /// </summary>
        private Int64 Offset;

        /// <summary>
        /// Count of used part of the cache
        /// </summary>
        private Int32 UsedCacheSpace;

        internal readonly ITaskLogger TaskLogger;

        private readonly Boolean isSolidBlocks;

        /// <summary>
        /// Creates an accumulator which stores data of a data source in solid blocks
        /// </summary>        
        /// <param name="dataSource">data source to be accumulated</param>
        /// <param name="taskLogger">logger for messages and errors</param>
        public DataAccumulator(IDataSourceProvider dataSource, ITaskLogger taskLogger)
            : this(dataSource, taskLogger, true)
        {
        }

        /// <summary>
        /// Stores some (or all) data read by a datasource
        /// </summary>
        private List<DataRequest> dataRequests = new List<DataRequest>();

        /// <summary>
        /// This is the rolling cache for solid-block mode. Offset is the absolute position of
        /// Data[0], and UsedCacheSpace counts valid bytes.
        /// </summary>
        private Byte[] Data = new Byte[10 * 1024 * 1024]; //10 Mb

        public DataAccumulator(IDataSourceProvider dataSource, ITaskLogger taskLogger, Boolean isSolidBlocks)
        {
            if (null == dataSource)
            {
                throw new ArgumentNullException("dataSource");
            }

            dataSource.DataAvailable += this.OnDataAvailable;
            this.dataSource = dataSource;
            this.isSolidBlocks = isSolidBlocks;
            this.TaskLogger = taskLogger;
        }

        /// <summary>
        /// On IDataSource data available
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnDataAvailable(Object sender, DataAvailableEventArgs args)
        {
            Int32 bytesRead = args.BytesRead;

            // A zero-length block or the final flag fires every pending request unconditionally.
            // Carvers then see their callbacks with whatever data exists.
            if (bytesRead <= 0 || args.FinalizeSource)
            {
                TaskLogger.LogMessage("End of stream reached");
                FulfilDataRequests(0, true);
                return;
            }

            if (isSolidBlocks)
            {
                //move incomplete data to the begining of cache. This avoids entries partition between several cache body
                if (UsedCacheSpace + bytesRead >= this.Data.Length)
                {
                    Buffer.BlockCopy(this.Data, bytesRead, this.Data, 0, this.Data.Length - bytesRead);
                    this.UsedCacheSpace -= bytesRead;
                    this.Offset += bytesRead;
                }

                Array.Copy(args.Data, 0, this.Data, this.UsedCacheSpace, bytesRead);

                this.UsedCacheSpace += bytesRead;

                // Each pending request is credited with the new block's size, whether or not its
                // offset falls in it.
                FulfilDataRequests(bytesRead, false);
            }
            else
            {
                // Non-solid mode just holds the latest buffer. Offsets are then indexes into that
                // buffer.
                this.Data = args.Data;
            }            
        }    

        /// <summary>
        /// Reads every data request and gives them ailable bytes if available
        /// </summary>
        /// <param name="numOfBytes">added data</param>
        /// <param name="finalizeSource">indicates that there would be no more data, so disk carvers should give all data to their callbacks</param>
        private void FulfilDataRequests(int numOfBytes, bool finalizeSource)
        {
            for (int i = 0; i < dataRequests.Count; i++)
            {
                DataRequest request = dataRequests[i];

                // On finalize, every request is cut at the end of the source, then fired and
                // removed. The i-- keeps the loop index right after RemoveAt.
                if ((finalizeSource && request.TrimTo(Offset + UsedCacheSpace).GiveBytes()) || request.GiveBytes(numOfBytes))
                {
                    dataRequests.RemoveAt(i--);
                }
            }
        }

        /// <summary>
        /// This indicates, that carver requires data
        /// </summary>
        internal void TakeDataRequest(DataRequest request)
        {
            // Non-solid requests are fired at once, with no check that the data is present.
            if (!isSolidBlocks)
            {
                request.GiveBytes();
                return;
            }

            bool isCompleted = false;

            // If the request starts inside the cache, it is credited with the bytes available from
            // its offset to the end of the cache. Otherwise it waits and is credited by later
            // blocks.
            if (request.Offset >= Offset
                && request.Offset < Offset + UsedCacheSpace)
            {
                isCompleted = request.GiveBytes(UsedCacheSpace - (int)(request.Offset - Offset));
            }

            if (!isCompleted)
            {
                dataRequests.Add(request);
            }
        }

        public byte[] GetDataCopy(long offset, long length)
        {
            // Lengths above the cache size are refused, since they could never fit in Data.
            if (length < 0 || length > 10 * 1024 * 1024)
            {
                return null;
            }

            if (isSolidBlocks)
            {
                var bytes = new Byte[length];
                if (GetDataCopy(bytes, offset, length) != -1)
                {
                    return bytes;
                }

                return null;
            }
            else
            {
                // In non-solid mode, a negative offset returns a zero-filled array of the
                // requested length, not data.
                if (offset < 0)
                {
                    return new byte[length];
                }

                byte[] bytes = new byte[length];

                if (Data.Length < offset + length)
                {
                    Array.Copy(Data, offset, bytes, 0, Data.Length - offset);
                }
                else
                {
                    Array.Copy(Data, offset, bytes, 0, length);
                }

                return bytes;
            }
        }

        /// <summary>
        /// Copies data if it is available
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="requiredLength"></param>
        /// <returns></returns>
        public long GetDataCopy(byte[] buffer, long offset, long requiredLength)
        {
            // Only the start must be inside the cache. The copy is clipped to the used part of
            // the cache, and the caller gets back the copied length.
            if (offset < this.Offset || offset >= this.Offset + UsedCacheSpace)
            {
                TaskLogger.LogError(string.Format("Requested data range is not inside cache. Offset: {0}, Length: {1}, cache start: {2}, cache length: {3}", offset, requiredLength, this.Offset, this.UsedCacheSpace));
                return -1;
            }

            long realOffset = offset - Offset;
            long length = Math.Min(requiredLength, UsedCacheSpace - realOffset);

            Array.Copy(Data, realOffset, buffer, 0, length);

            return length;
        }

        /// <summary>
        /// Gets a byte at requested offset if it is available
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public byte GetByteAt(long offset)
        {
            // Returns 0 for a byte outside the cache, which cannot be told apart from a real zero
            // byte.
            if (offset < Offset || offset >= Offset + UsedCacheSpace)
            {
                //It might be a part of a big footer, check whether footer length exceeds cache length
                TaskLogger.LogError(string.Format("Requested offset is not inside cache. Offset: {0}", offset));
                return 0;
            }

            long realOffset = offset - Offset;

            return Data[realOffset];
        }

        /// <summary>
        /// Releases all resources used by this <see cref="DataAccumulator"/>
        /// </summary>
        public void Dispose()
        {
            dataSource.DataAvailable -= OnDataAvailable;
            dataSource = null;
            Data = null;
            dataRequests.Clear();
        }
    }
}
