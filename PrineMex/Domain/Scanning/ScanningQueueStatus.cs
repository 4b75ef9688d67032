namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A target whose scan is waiting or running (tsysScanningQueueStatus).
    /// </summary>
    public class ScanningQueueStatus
    {
        public string Target { get; set; }
    }
}
