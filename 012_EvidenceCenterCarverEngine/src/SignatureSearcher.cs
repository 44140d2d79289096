using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.CarverEngine.Data;
using EvidenceCenter.SearchAlgorithmEngine;
using EvidenceCenter.SearchAlgorithmEngine.AhoCorasick;

namespace EvidenceCenter.CarverEngine
{
    /// <summary>
    /// Searches signatures in data supplied by an external source
    /// </summary>
    public class SignatureSearcher
        : IDisposable
    {
        private IStringSearchAlgorithm algorithm;
        private readonly ITaskLogger taskLogger;
        private IDataSourceProvider source;


        private class Signature
        {
            public Guid Guid;
            public byte[] Bytes;
            public DataRequestFulfilledHandler Callback;
        }

        /// <summary>
        /// True only for the parameterless constructor. That searcher has no data source and is
        /// driven by TakeBytes(byte[], int), returning the first match only.
        /// </summary>
        internal bool SearchOnce { get; private set; }

        private readonly Dictionary<Guid, Signature> signatures = new Dictionary<Guid, Signature>();

        /// <summary>
        /// Last bytes of the previous block (one less than the longest signature) and their source offset. They
        /// are searched together with the head of the next block, so a signature straddling the block edge is found.
        /// </summary>
        private byte[] edgeTail = new byte[0];
        private long edgeTailOffset;

        /// <summary>
        /// Creates standard searcher
        /// </summary>
        public SignatureSearcher(IDataSourceProvider source, ITaskLogger taskLogger)
        {
            this.source = source;
            source.DataAvailable += TakeBytes;
            this.taskLogger = taskLogger;
        }

        /// <summary>
        /// Creates search once searcher
        /// </summary>
        public SignatureSearcher(ITaskLogger taskLogger)
        {
            SearchOnce = true;
            this.taskLogger = taskLogger;
        }

        /// <summary>
        /// Adds new pattern for searching
        /// </summary>
        /// <param name="bytes"></param>
        public void AddSignature(byte[] bytes, DataRequestFulfilledHandler callback)
        {
            if (null == bytes)
            {
                throw new ArgumentNullException("bytes");
            }

            var signature = new Signature
                                {
                                    Guid = Guid.NewGuid(),
                                    Bytes = bytes,
                                    Callback = callback
                                };

            // Signatures must be added before the first block arrives. The automaton is built once
            // on first use, and later additions are ignored by it.
            signatures.Add(signature.Guid, signature);
        }

        /// <summary>
        /// Returns a request only in SearchOnce mode. Otherwise each match's callback runs
        /// immediately with a new DataRequest.
        /// </summary>
        /// <param name="edge">If positive, only matches starting before and ending after this index are taken</param>
        private DataRequest TakeBytes(object sender, byte[] data, long offset, int start, int length, int edge = 0)
        {
            if (null == data)
            {
                if (null != taskLogger)
                {
                    taskLogger.LogMessage("No data in cache for offset {0}", offset);
                }

                return null;
            }

            // The automaton is built from all patterns on first call and cached until Dispose.
            IStringSearchAlgorithm currentAlgoritm = algorithm ?? (algorithm = new StringSearch(signatures.Values.Select(x => new Pattern(x.Bytes, x.Guid)).ToArray()));
            IEnumerable<StringSearchResult> foundPatterns = SearchOnce
                                                ? new[] {currentAlgoritm.FindFirst(data, start, length)}
                                                : currentAlgoritm.FindAll(data, start, length);
            foreach (StringSearchResult result in foundPatterns)
            {
                // FindFirst reports no match with a negative Index, which is skipped here.
                if (result.Index<0 || (edge > 0 && (result.Index >= edge || result.Index + result.Keyword.Bytes.Length <= edge)))
                {
                    continue;
                }

                Signature signature = signatures[result.Keyword.Id];
                // Index is relative to data, so adding the block's absolute offset gives the
                // source position. For example, block offset 4194304 plus Index 10 gives 4194314.
                long realOffset = offset + result.Index;

                var request = new DataRequest(realOffset, signature.Bytes, signature.Callback, taskLogger);
                if (SearchOnce)
                { //returns first found signature
                    return request;
                }

                // A callback exception is logged and does not stop processing of the remaining
                // matches.
                ExceptionHelper.SafeLoggedHandler(taskLogger, ()=> signature.Callback(request));
            }

            return null;
        }

        public int TakeBytes(byte[] data, int start)
        {
            if (null == data)
            {
                return -1;
            }

            // The search runs from start to the end of data. The returned offset
            // is an index into data, because offset 0 is passed.
            var request = TakeBytes(this, data, 0, start, data.Length - start);

            if (request != null)
            {
                return (int)request.Offset;
            }

            return -1;
        }

        public void TakeBytes(object sender, DataAvailableEventArgs args)
        {
            TakeEdgeBytes(sender, args);
            TakeBytes(sender, args.Data, args.Offset, 0, args.BytesRead);
        }

        /// <summary>
        /// Searches the previous block's tail joined with the head of this block and keeps this block's tail
        /// </summary>
        private void TakeEdgeBytes(object sender, DataAvailableEventArgs args)
        {
            if (args.BytesRead <= 0 || signatures.Count == 0)
            {
                return;
            }

            int keep = signatures.Values.Max(x => x.Bytes.Length) - 1;
            if (edgeTailOffset + edgeTail.Length != args.Offset)
            {
                edgeTail = new byte[0];
            }

            var joined = new byte[edgeTail.Length + Math.Min(keep, args.BytesRead)];
            Buffer.BlockCopy(edgeTail, 0, joined, 0, edgeTail.Length);
            Buffer.BlockCopy(args.Data, 0, joined, edgeTail.Length, joined.Length - edgeTail.Length);
            if (edgeTail.Length > 0)
            {
                TakeBytes(sender, joined, edgeTailOffset, 0, joined.Length, edgeTail.Length);
            }

            // The block's own bytes are copied: the reader reuses its buffer for the next block.
            var tailSource = args.BytesRead < keep ? joined : args.Data;
            int tailEnd = args.BytesRead < keep ? joined.Length : args.BytesRead;
            int tailLength = Math.Min(keep, tailEnd);
            edgeTail = new byte[tailLength];
            Buffer.BlockCopy(tailSource, tailEnd - tailLength, edgeTail, 0, tailLength);
            edgeTailOffset = args.Offset + args.BytesRead - tailLength;
        }


        /// <summary>
        /// Releases all resources used by this <see cref="SignatureSearcher"/>
        /// </summary>
        public void Dispose()
        {
            if (null != source)
            {
                source.DataAvailable -= TakeBytes;
                source = null;
            }

            // Clearing patterns and the automaton means a later search would build an empty
            // automaton.
            signatures.Clear();
            algorithm = null;
        }
    }
}
