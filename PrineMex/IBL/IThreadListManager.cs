using System.Collections.Generic;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IBL
{
    /// <summary>
    /// The running computer-scan threads and IP-scan threads, each list guarded by its own lock.
    /// </summary>
    public interface IThreadListManager
    {
        object LockMyThreadList { get; }
        List<ScanThread> MyThreadList { get; }
        object LockIpThreadList { get; }
        List<ScanThread> IpThreadList { get; }
    }
}
