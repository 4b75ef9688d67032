using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Queue
{
    /// <summary>
    /// The IP addresses waiting for an IP scan thread.
    /// </summary>
    public interface IIpWaitQueue
    {
        object LockObject { get; }
        int Count { get; }
        void Enqueue(IpAddressToScan ipAddress);
        IpAddressToScan Dequeue();
        void Clear();
    }
}
