using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.Collections
{
    /// <summary>
    /// A queue that hands out the item of the lowest priority value first, and items of the same
    /// priority in the order they came.
    /// </summary>
    public class PriorityQueue<T>
    {
        private readonly SortedDictionary<int, Queue<T>> queues = new SortedDictionary<int, Queue<T>>();

        public PriorityQueue(int priorities)
        {
        }

        public int Count { get; private set; }

        public void Enqueue(T item, int priority)
        {
            if (!queues.TryGetValue(priority, out Queue<T> queue))
            {
                queues[priority] = queue = new Queue<T>();
            }

            queue.Enqueue(item);
            Count++;
        }

        public T Dequeue()
        {
            KeyValuePair<int, Queue<T>> first = queues.First();
            T item = first.Value.Dequeue();

            if (first.Value.Count == 0)
            {
                queues.Remove(first.Key);
            }

            Count--;
            return item;
        }

        public void Clear()
        {
            queues.Clear();
            Count = 0;
        }
    }
}
