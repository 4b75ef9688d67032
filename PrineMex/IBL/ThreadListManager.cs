/*
 * The lists and locks are created once and can't be replaced, so callers may keep them; as
 * ScanQueueMonitor does, copy a list under its lock before iterating.
 */
using System.Collections.Generic;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IBL
{
    public class ThreadListManager : IThreadListManager
    {
        public object LockMyThreadList { get; } = new object();
        public List<ScanThread> MyThreadList { get; } = new List<ScanThread>();
        public object LockIpThreadList { get; } = new object();
        public List<ScanThread> IpThreadList { get; } = new List<ScanThread>();
    }
}
