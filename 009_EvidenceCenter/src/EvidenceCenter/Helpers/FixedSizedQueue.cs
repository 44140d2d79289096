using System.Collections;
using System.Collections.Generic;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// A queue that keeps only the newest items: enqueuing beyond the limit drops the oldest.
    /// Enumerates from the oldest to the newest.
    /// </summary>
    internal class FixedSizedQueue<T> : IEnumerable<T>
    {
        private readonly Queue<T> items = new Queue<T>();
        private readonly int maxCount;

        public FixedSizedQueue(int maxCount)
        {
            this.maxCount = maxCount;
        }

        public void Enqueue(T item)
        {
            items.Enqueue(item);
            while (items.Count > maxCount)
            {
                items.Dequeue();
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
