using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.CarverEngine.Base;

namespace EvidenceCenter.CarverEngine.Data
{
    /// <summary>
    /// This method is called when a carver requires data that DataAccumulator component hasn't
    /// retrieved yet. DataRequest parameter contains globals about requested data, which are
    /// filled by callee and may be used by carver
    /// </summary>
    /// <param name="request"></param>
    public delegate void DataRequestFulfilledHandler(DataRequest request);

    /// <summary>
    /// Carver requires access tovariable containing data required. We can't wait and 
    /// block thread waiting for data, because it will break the binary reading.
    /// So we create and fill Request object with offset, length and get. *GetBytes
    /// delegate will be executed after data are available.
    /// </summary>
    public class DataRequest
    {
        /// <summary>
        /// Counts bytes credited toward Length since the last Reset.
        /// </summary>
        private Int64 bytesGot;

        /// <summary>
        /// StartOffset marks the entry start. Offset is where the current awaited chunk begins.
        /// </summary>
        public Int64 StartOffset { get; private set; }

        public Int64 Offset { get; private set; }

        public Int64 Length { get; private set; }

        public Int64 CompleteLength { get; private set; }

        public ITaskLogger TaskLogger { get; private set; }
        
        /// <summary>
        /// This handler is called when all the data requested are available
        /// </summary>
        public DataRequestFulfilledHandler Callback { get; private set; }


        public DataRequest(long offset, byte[] bytes, DataRequestFulfilledHandler callback, ITaskLogger taskLogger)
        {
            this.Offset = offset;
            this.StartOffset = offset;
            this.Length = bytes.Length;
            // CompleteLength accumulates the header plus each Reset length, giving the entry size
            // from StartOffset.
            this.CompleteLength += this.Length;
            this.Callback = callback;
            this.TaskLogger = taskLogger;
        }

        /// <summary>
        /// Moves Offset past the matched chunk and awaits length more bytes. A negative change also
        /// moves the entry start back. For example, a header at 1000 of length 4, Reset(4, 512),
        /// gives Offset 1004 and CompleteLength 516.
        /// </summary>
        public void Reset(long offsetChange, long length, DataRequestFulfilledHandler callback)
        {
            //set an offset after a current file offset
            this.Offset += offsetChange;
            if (0 > offsetChange)
            {
                this.StartOffset += offsetChange;
            }

            this.Length = length;
            this.CompleteLength += length;
            this.Callback = callback;
            bytesGot = 0;
        }

        /// <summary>
        /// Drops all the data about a header offset and an entry start
        /// offset and sets and reduces every value.
        /// </summary>
        /// <param name="startOffset"></param>
        /// <param name="totalLength"></param>
        public void DropCurrentGlobals(long startOffset, long totalLength)
        {
            this.StartOffset = startOffset;
            this.CompleteLength = totalLength;
            // Setting bytesGot to the total makes a later GiveBytes(n) complete only if bytesGot
            // already equals Length.
            this.bytesGot = totalLength;
        }

        /// <summary>
        /// Checks that data length is enough and invokes callback on success
        /// </summary>
        /// <param name="dataLength">Newly added data possibly contains requested data</param>
        /// <returns>Returns true if callback has been invoked and request object is useless</returns>
        internal bool GiveBytes(int dataLength)
        {
            // The credit is capped so bytesGot never exceeds Length. The callback fires only when
            // bytesGot reaches exactly Length.
            bytesGot += Math.Min(Length - bytesGot, dataLength);
            return bytesGot == Length&& GiveBytes();
        }

        /// <summary>
        /// Shortens the awaited chunk so it ends no later than sourceEnd, the end of the data source
        /// </summary>
        /// <returns>Returns itself</returns>
        internal DataRequest TrimTo(long sourceEnd)
        {
            long excess = Math.Min(Length, Offset + Length - sourceEnd);
            if (excess > 0)
            {
                Length -= excess;
                CompleteLength -= excess;
            }
            return this;
        }

        /// <summary>
        /// Just invokes callback and passes itself
        /// </summary>
        /// <returns>Returns true</returns>
        internal bool GiveBytes()
        {
            if (null != Callback)
            {
                ExceptionHelper.SafeLoggedHandler(TaskLogger, () => Callback(this));
            }

            // Always true, even without a callback or when the callback throws. Callers treat the
            // request as finished.
            return true;
        }
    }
}
