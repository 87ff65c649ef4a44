using System.Collections.Generic;
using System.Linq;

namespace Utilities.Device
{
    /// <summary>
    /// Keeps the last items inserted, each under a rising mark; the oldest item goes when the ring
    /// is full.
    /// </summary>
    public class MemoryDataRing<T>
    {
        private readonly int capacity;
        private readonly Queue<KeyValuePair<long, T>> items;

        public MemoryDataRing(int capacity)
        {
            this.capacity = capacity;
            items = new Queue<KeyValuePair<long, T>>(capacity);
        }

        public void InsertData(long mark, T data)
        {
            items.Enqueue(new KeyValuePair<long, T>(mark, data));
            if (items.Count > capacity)
                items.Dequeue();
        }

        /// <summary>
        /// The items held whose mark is <paramref name="mark"/> or later, oldest first.
        /// </summary>
        public T[] GetDataSince(long mark)
        {
            return items.Where(item => item.Key >= mark).Select(item => item.Value).ToArray();
        }

        /// <summary>
        /// The newest item, or the default value when the ring is empty.
        /// </summary>
        public T RetrieveLastData()
        {
            return items.Count == 0 ? default(T) : items.Last().Value;
        }
    }
}
