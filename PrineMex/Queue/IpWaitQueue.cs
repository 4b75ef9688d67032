/*
 * A plain first-in, first-out queue of IP addresses, with a lock object that its members never
 * take themselves.
 */
using System.Collections.Generic;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Queue
{
    public class IpWaitQueue : IIpWaitQueue
    {
        private readonly Queue<IpAddressToScan> queue = new Queue<IpAddressToScan>();

        public object LockObject { get; } = new object();

        public int Count => queue.Count;

        public void Enqueue(IpAddressToScan ipAddress)
        {
            queue.Enqueue(ipAddress);
        }

        public IpAddressToScan Dequeue()
        {
            // On an empty queue, Queue<T>.Dequeue throws InvalidOperationException, so callers
            // should check Count first.
            return queue.Dequeue();
        }

        public void Clear()
        {
            queue.Clear();
        }
    }
}
