/*
 * Builds the assets page's model from one query: every asset, with its type, OS, manufacturer,
 * model and state name joined in. The left outer joins keep assets that lack any of those rows,
 * leaving their columns null. Rows come sorted by asset name.
 */
using LS;
using Ralvorix.Models.Assets;

namespace Ralvorix.ViewModel
{
    public static class AssetsViewModelModelBuilder
    {
        /// <summary>The assets by name.</summary>
        public static AssetsViewModel BuildViewModel()
        {
            return new AssetsViewModel
            {
                Assets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Description, tblAssets.Lastseen,
    tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10, tsysOS.OSname, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblState.Statename
FROM tblAssets
    LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblState ON tblState.State = tblAssetCustom.State
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
ORDER BY tblAssets.AssetName")
            };
        }
    }
}
