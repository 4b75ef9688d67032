/*
 * Holds assets waiting for a computer scan in priority order. A parallel list mirrors the queue's
 * contents so that AlreadyInQueue can search it with any predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.Collections;

namespace PrineMex.Queue
{
    public class ComputerWaitQueue : IComputerWaitQueue
    {
        private readonly PriorityQueue<ScanningAsset> queue = new PriorityQueue<ScanningAsset>(2);
        private readonly List<ScanningAsset> waiting = new List<ScanningAsset>();

        /// <summary>
        /// No member here takes this lock, so concurrent callers must hold it around every call.
        /// </summary>
        public object LockObject { get; } = new object();

        public int Count => queue.Count;

        public void Enqueue(ScanningAsset asset, int priority)
        {
            queue.Enqueue(asset, priority);
            waiting.Add(asset);
        }

        public ScanningAsset Dequeue()
        {
            ScanningAsset asset = queue.Dequeue();
            // Remove drops the first equal entry only, so an asset enqueued twice stays listed
            // until its second dequeue.
            waiting.Remove(asset);
            return asset;
        }

        public bool AlreadyInQueue(Func<ScanningAsset, bool> match)
        {
            return waiting.Any(match);
        }

        public void Clear()
        {
            queue.Clear();
            waiting.Clear();
        }
    }
}
