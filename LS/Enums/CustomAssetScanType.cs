namespace LS.Enums
{
    /// <summary>The asset types that a cloud scan makes (the asset's type number).</summary>
    public enum CustomAssetScanType
    {
        AZURE_RESOURCE_GROUP = 40
    }
}
