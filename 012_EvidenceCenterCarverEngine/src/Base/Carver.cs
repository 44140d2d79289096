using System;
using System.Collections.Generic;
using EvidenceCenter.CarverEngine.Data;

namespace EvidenceCenter.CarverEngine.Base
{
    /// <summary>
    /// This class implements a carver to find files in unallocated space for an application, using signatures
    /// data retrieved from a plugin by GetData() method and its results are sent to a plugin by GetDataResult.
    /// Derived classes should implement producer-sender-consumer design pattern to avoid rawdata freezes
    /// </summary>    
    public abstract class Carver
        : IMessageSender
    {
        protected const Int64 maxResultLength = 1024 * 1024; //1 MiB
        private IEnumerable<Byte[]> signatures;
        public DataAccumulator accumulator;

        protected virtual IEnumerable<Byte[]> GetSignatures()
        {
            return signatures;
        }

        /// <summary>
        /// These are per-signature searchers for SearchSignature, matched by content because byte[]
        /// keys compare by reference.
        /// </summary>
        private Dictionary<Byte[], SignatureSearcher> singleSearchers = new Dictionary<byte[], SignatureSearcher>();

        /// <summary>
        /// Creates and initializes carver parameters
        /// </summary>
        /// <param name="signatures">Byte arrays of search patterns used to search the supplied data chunks</param>
        protected Carver(IEnumerable<Byte[]> signatures)
        {
            if (null == signatures)
            {
                throw new ArgumentNullException("signatures");
            }
            this.signatures = signatures;
        }

        /// <summary>
        /// Required by developer type
        /// </summary>
        public string SearchedEntriesType = string.Empty;

        /// <summary>
        /// Requests specified number of bytes from cache. Cache supplies data only if it has such a number of bytes,
        /// and passes these bytes to a callback after reading data. If not enough data is in the cache yet, callback
        /// will not be invoken until more data is read.
        /// </summary>
        /// <param name="request">Request about data. Includes length, offset</param>
        protected void SendDataRequest(DataRequest request)
        {                       
            // Requires Attach to have set accumulator first. After Detach, this call throws.
            accumulator.TakeDataRequest(request);
        }

        /// <summary>
        /// Notifies that the carver has found something in unallocated data
        /// </summary>        
        public event MessageHandler MessageSent;
        private void SendMessage(CarverMessage message)
        {
            if (null != MessageSent)
            {
                MessageSent(message);
            }
        }

        /// <summary>
        /// Notifies user that this carver has found what it has been looking for
        /// </summary>
        /// <param name="entryOffset">an offset in a storage device</param>
        /// <param name="entryLength">length of a file at the previous offset</param>
        protected void SendMessage(Int64 entryOffset, Int64 entryLength)
        {
            SendMessage(new CarverMessage(this, entryOffset, entryLength));
        }

        protected virtual void OnSignatureFound(DataRequest request)
        {}

        protected int SearchSignature(byte[] signature, byte[] data, int start)
        {
            SignatureSearcher searcher = null;
            foreach (var key in this.singleSearchers.Keys)
            {
                if (key.Length == signature.Length)
                {
                    bool found = true;
                    for (int i = 0; i < signature.Length; i++)
                    {
                        if (signature[i] != key[i])
                        {
                            found = false;
                            break;
                        }
                    }

                    if (found)
                    {
                        searcher = this.singleSearchers[key];
                        break;
                    }
                }
            }

            // A searcher is created once per distinct signature and reused. Its matches also
            // trigger OnSignatureFound.
            if (searcher == null)
            {
                searcher = new SignatureSearcher(this.accumulator.TaskLogger);
                searcher.AddSignature(signature, this.OnSignatureFound);
                this.singleSearchers.Add(signature, searcher);
            }

            // Returns the index of the first match in data at or after start, or -1.
            return searcher.TakeBytes(data, start);
        }

        public void Attach(SignatureSearcher searcher, DataAccumulator accumulator)
        {
            if (null == searcher)
            {
                throw new ArgumentNullException("searcher");
            }

            if (null == accumulator)
            {
                throw new ArgumentNullException("accumulator");
            }

            this.accumulator = accumulator;
            // The signatures are taken now, so GetSignatures overrides must be ready before
            // Attach.
            var signatures = this.GetSignatures();

            if (null == signatures)
            {
                return;
            }

            foreach (var signature in signatures)
            {
                searcher.AddSignature(signature, this.OnSignatureFound);
            }
        }

        public void Detach()
        {
            accumulator = null;
            MessageSent = null;
        }
    }
}
