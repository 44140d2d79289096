using System;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;

namespace EvidenceCenter.CarverEngine.Data
{
    /// <summary>
    /// Reads data from Driver and supplies callbacks to a component, which stores these data and can
    /// give it to a requester.
    /// </summary>
    public class DataSource
        : IDataSourceProvider
    {
        public const int ReadBufferSize = 2*1024*1024; //2 MiB

        protected IDataSource dataSource; //this type is asbtract, because this class may be used with another readers as well
        protected readonly ICancelable cancelSource;
        protected readonly ITaskLogger taskLogger;

        /// <summary>
        /// Position in bytes from the start of data input
        /// </summary>
        protected Int64 position;

        /// <summary>
        /// This callback is called every time new data is ready in a common IDataSource cache.
        /// Callers need data in a cache and give this cache through eventArgs.Data
        /// </summary>
        public event ProgressReadingHandler ProgressSent;
        public event EventHandler<DataAvailableEventArgs> DataAvailable;

        protected void FireProgressSent(long position, double averageProcessionSpeed)
        {
            if (null != ProgressSent)
            {
                ProgressSent(position, averageProcessionSpeed);
            }
        }

        protected void ThrowDataAvailable(Int64 offset, Byte[] buffer, int bytesRead, bool finalizeSource)
        {
            if (null != DataAvailable)
            {
                DataAvailable(this, new DataAvailableEventArgs(buffer, bytesRead, offset, finalizeSource));
            }
        }

        public DataSource(IDataSource dataSource, ICancelable cancelSource, ITaskLogger taskLogger)
        {
            this.dataSource = dataSource;
            this.cancelSource = cancelSource;
            this.taskLogger = taskLogger;
        }

        /// <summary>
        /// This method opens the data source. It reads 2 MiB parts of data and sends them to callbacks for further processing.
        /// After all content has been read it notifies callbacks that no more data are available.
        /// </summary>
        /// <returns>false if the data source can not be opened</returns>
        public virtual bool Start()
        {
            if (!dataSource.Open())
            {
                taskLogger.LogMessage("Can not open data source or data source is empty");
                return false;
            }

            //start of disk data
            position = 0;

            Int64 offset = 0;
            Byte[] buffer = new Byte[ReadBufferSize];
            int bytesRead;
            DateTime prevTime = DateTime.Now;
            double accTime;
            Byte[] newBuffer;

            // The loop is synchronous. Each block's subscribers run before the next read, and
            // cancellation is checked once per block.
            while ((bytesRead = dataSource.Read(buffer, buffer.Length)) > 0)
            {
                cancelSource.ProcessCancel();

                position += bytesRead;

                // A short read is copied into an exactly sized array so subscribers see
                // Data.Length equal to BytesRead. After that, buffer stays short for any later
                // reads.
                if (bytesRead<ReadBufferSize)
                { //there are no more data available in the source. We need to invoke callbacks anyway
                    newBuffer = new Byte[bytesRead];
                    Array.Copy(buffer, newBuffer, bytesRead);
                    buffer = newBuffer;
                }
                ExceptionHelper.SafeLoggedHandler(taskLogger, () => ThrowDataAvailable(offset, buffer, bytesRead, false));

                // The offset of the next block is the total read so far.
                offset = position;
                accTime = (DateTime.Now - prevTime).TotalMilliseconds;
                prevTime = DateTime.Now;

                // The speed in MiB/s is derived from the time between blocks. For example, 2097152
                // bytes in 500 ms gives 4.0. An interval of 0 ms yields Infinity.
                FireProgressSent(offset, (double) (bytesRead*1000)/(accTime*1024*1024));
            }

            // This final event always fires after the loop, so subscribers flush pending requests.
            ExceptionHelper.SafeLoggedHandler(taskLogger, () => ThrowDataAvailable(offset, buffer, 0, true));

            return true;
        }

        public void Dispose()
        {
            // Clearing the events drops all subscribers. The wrapped IDataSource itself is not
            // disposed.
            this.ProgressSent = null;
            this.DataAvailable = null;
            this.dataSource = null;
        }
    }
}
