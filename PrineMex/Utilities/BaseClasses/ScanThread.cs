using System;
using System.Threading;

namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// A running scan thread and the key (IP address or asset) that it scans.
    /// </summary>
    public class ScanThread
    {
        public ScanThread(Thread theThread, string key)
        {
            TheThread = theThread;
            UniqueScanId = key;
            StartTime = DateTime.UtcNow;
        }

        public Thread TheThread { get; }
        public string UniqueScanId { get; }
        public DateTime StartTime { get; }
    }
}
