namespace LS.Models.Office365
{
    /// <summary>An Office 365 scanning target of a Microsoft Cloud Services credential.</summary>
    public class Office365V2ScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
