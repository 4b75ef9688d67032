namespace LS.Enums
{
    /// <summary>The asset types the code names (tblAssets.Assettype, tsysAssetTypes.AssetType).</summary>
    public enum AssetType
    {
        Windows = -1,
        Printer = 16,
        Location = 66
    }
}
