namespace LS.Models.Sccm
{
    /// <summary>An SCCM scanning target.</summary>
    public class SccmScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
