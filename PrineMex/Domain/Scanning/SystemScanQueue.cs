using PrineMex.Domain.Enums;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A target queued for a scan server (tsysScanQueue).
    /// </summary>
    public class SystemScanQueue
    {
        public int Id { get; set; }
        public ScanQueueType Type { get; set; }
        public string ScanTarget { get; set; }
        public string ServerName { get; set; }
    }
}
