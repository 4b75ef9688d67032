namespace LS.Models.Azure
{
    /// <summary>An Azure scanning target.</summary>
    public class AzureScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
