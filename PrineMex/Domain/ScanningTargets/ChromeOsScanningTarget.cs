namespace PrineMex.Domain.ScanningTargets
{
    /// <summary>
    /// A Google domain whose Chrome OS devices are scanned (tsysChromeOsScanningTargets).
    /// </summary>
    public class ChromeOsScanningTarget : ScanningTarget
    {
    }
}
