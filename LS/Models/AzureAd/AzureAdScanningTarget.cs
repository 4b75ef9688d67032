namespace LS.Models.AzureAd
{
    /// <summary>A Microsoft Entra ID (Azure AD) scanning target (tsysAzureAdScanningTargets).</summary>
    public class AzureAdScanningTarget : LS.Models.CloudScanningTarget
    {
    }
}
