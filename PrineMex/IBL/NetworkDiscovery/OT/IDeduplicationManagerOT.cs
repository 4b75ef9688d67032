using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IBL.NetworkDiscovery.OT
{
    /// <summary>
    /// Decides whether the data stored for an OT asset outranks what an IP scan found.
    /// </summary>
    public interface IDeduplicationManagerOT
    {
        bool IsExistingDataMoreImportant(int assetId, AssetTypes existingAssetType);
    }
}
