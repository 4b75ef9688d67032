namespace PrineMex.Domain.AzureAd
{
    /// <summary>
    /// A Microsoft Entra ID (Azure AD) tenant whose devices, users and groups are scanned
    /// (tsysAzureAdScanningTargets).
    /// </summary>
    public class AzureAdScanningTarget
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool ScanIsRunning { get; set; }
    }
}
