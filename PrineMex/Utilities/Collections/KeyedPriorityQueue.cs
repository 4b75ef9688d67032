using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.Collections
{
    /// <summary>
    /// Entries ordered by their key, lowest first, entries of the same key in the order they came.
    /// Peek and Pop give null when the queue is empty.
    /// </summary>
    public class KeyedPriorityQueue<T>
    {
        private readonly SortedDictionary<long, Queue<T>> _entries = new SortedDictionary<long, Queue<T>>();

        public void Add(long key, T value)
        {
            if (!_entries.TryGetValue(key, out var queue))
            {
                _entries[key] = queue = new Queue<T>();
            }

            queue.Enqueue(value);
        }

        public KeyValuePair<long, T>? Peek()
        {
            if (_entries.Count == 0)
            {
                return null;
            }

            var first = _entries.First();
            return new KeyValuePair<long, T>(first.Key, first.Value.Peek());
        }

        public KeyValuePair<long, T>? Pop()
        {
            var first = Peek();
            if (first != null)
            {
                var queue = _entries[first.Value.Key];
                queue.Dequeue();
                if (queue.Count == 0)
                {
                    _entries.Remove(first.Value.Key);
                }
            }

            return first;
        }
    }
}
