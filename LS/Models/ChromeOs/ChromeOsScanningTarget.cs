namespace LS.Models.ChromeOs
{
    /// <summary>A Chrome OS scanning target (tsysChromeOsScanningTargets).</summary>
    public class ChromeOsScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
