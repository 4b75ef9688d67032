/*
 * Holds the ScanningAsset plus a numeric id and name for one device-scan thread; ThreadFactory
 * reads AssetUnique and ScanMethod from the asset to name the thread and key the ScanThread.
 */
using PrineMex.Domain.Scanning;

namespace PrineMex.Threading
{
    public class ThreadInfo
    {
        private int threadId;
        private string threadName;
        private ScanningAsset scanningAsset;

        public ThreadInfo()
        {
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

        public ScanningAsset ScanningAsset
        {
            get => scanningAsset;
            set => scanningAsset = value;
        }

        /// <summary>
        /// Left-pads the id with zeros to at least three digits: 5 gives "005", 63 gives "063", 100
        /// and above are unchanged.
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
