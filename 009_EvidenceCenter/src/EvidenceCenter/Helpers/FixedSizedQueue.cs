using System.Collections;
using System.Collections.Generic;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Queue holding at most a given number of items: enqueuing past that drops the oldest.
    /// </summary>
    internal class FixedSizedQueue<T> : IEnumerable<T>
    {
        private readonly Queue<T> queue = new Queue<T>();
        private readonly int maxSize;

        public FixedSizedQueue(int maxSize)
        {
            this.maxSize = maxSize;
        }

        public void Enqueue(T item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                while (queue.Count > maxSize)
                {
                    queue.Dequeue();
                }
            }
        }

        public void Clear()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Enumerates a snapshot, oldest item first.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            lock (queue)
            {
                return new List<T>(queue).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
