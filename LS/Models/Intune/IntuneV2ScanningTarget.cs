namespace LS.Models.Intune
{
    /// <summary>An Intune scanning target of a Microsoft Cloud Services credential.</summary>
    public class IntuneV2ScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
