namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Which scan created an asset's row (tblAssets.CreatedBy).
    /// </summary>
    public enum AssetCreatedBy
    {
        Unknown = 0,
        SubnetScanning = 1,
        DCScanning = 2
    }
}
