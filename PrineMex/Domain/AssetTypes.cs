namespace PrineMex.Domain
{
    /// <summary>
    /// An asset's type (tsysAssetTypes.AssetType).
    /// </summary>
    public enum AssetTypes
    {
        Windows = -1,
        Unknown = 0
    }
}
