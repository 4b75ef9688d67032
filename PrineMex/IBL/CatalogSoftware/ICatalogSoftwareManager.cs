using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IBL.CatalogSoftware
{
    /// <summary>
    /// Marks an asset's software for the catalog job to normalize again.
    /// </summary>
    public interface ICatalogSoftwareManager
    {
        void MarkAssetSoftwareForRescan(string assetId, AssetTypes assetType);
    }
}
