using System;
using PrineMex.Domain.Scanning;

namespace PrineMex.Queue
{
    /// <summary>
    /// The assets waiting for a computer scan thread.
    /// </summary>
    public interface IComputerWaitQueue
    {
        object LockObject { get; }
        int Count { get; }
        void Enqueue(ScanningAsset asset, int priority);
        ScanningAsset Dequeue();
        bool AlreadyInQueue(Func<ScanningAsset, bool> match);
        void Clear();
    }
}
