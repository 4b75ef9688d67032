/*
 * Holds the address to scan plus a numeric id and name for one address-scan thread; ThreadFactory
 * reads NewScanIp.IPToPing from it to name the thread and key the returned ScanThread.
 */
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Threading
{
    public class IPThreadInfo
    {
        private IpAddressToScan newScanIp;
        private int threadId;
        private string threadName;

        public IPThreadInfo()
        {
        }

        public IpAddressToScan NewScanIp
        {
            get => newScanIp;
            set => newScanIp = value;
        }

        public int ThreadId
        {
            get => threadId;
            set => threadId = value;
        }

        public string ThreadName
        {
            get => threadName;
            set => threadName = value;
        }

        /// <summary>
        /// Left-pads the id with zeros to at least three digits: 7 gives "007", 42 gives "042",
        /// 1234 stays "1234".
        /// </summary>
        public string GetThreadId()
        {
            switch (ThreadId.ToString().Length)
            {
                case 1:
                    return "00" + ThreadId;
                case 2:
                    return "0" + ThreadId;
                default:
                    return ThreadId.ToString();
            }
        }
    }
}
