using System.Collections.Generic;
using System.Linq;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IBL
{
    /// <summary>
    /// Logs the scan threads of the thread lists, to find threads that stay in the scan queue.
    /// </summary>
    public static class ScanQueueMonitor
    {
        /// <summary>
        /// Logs every thread of both lists with its state and start time.
        /// </summary>
        public static void LogThreads(IThreadListManager threadListManager)
        {
            Log(threadListManager, thread => true);
        }

        /// <summary>
        /// Logs the threads of both lists that are still alive.
        /// </summary>
        public static void LogRunningThreads(IThreadListManager threadListManager)
        {
            Log(threadListManager, thread => thread.TheThread.IsAlive);
        }

        private static void Log(IThreadListManager threadListManager, System.Func<ScanThread, bool> which)
        {
            List<ScanThread> threads;

            lock (threadListManager.LockMyThreadList)
            {
                threads = threadListManager.MyThreadList.ToList();
            }

            lock (threadListManager.LockIpThreadList)
            {
                threads.AddRange(threadListManager.IpThreadList);
            }

            Logger.LogSection(LogSection.Threads, LogLevel.Info, $"{threads.Count} scan threads");

            foreach (ScanThread thread in threads.Where(which))
            {
                Logger.LogSection(LogSection.Threads, LogLevel.Info, $"Thread {thread.TheThread.Name} ({thread.UniqueScanId}): {thread.TheThread.ThreadState}, started {thread.StartTime:u}");
            }
        }
    }
}
