namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Stored in tsysASServers.IsAssetRadarEnabled.
    /// </summary>
    public enum AssetRadarMode
    {
        Disabled = 0,
        RestrictScanningToMyCompany = 1,
        Enabled = 2
    }
}
