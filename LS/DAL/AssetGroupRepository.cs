/*
 * Loads asset groups into AssetGroup objects, either all of them or one by id, sorted by name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Assets;

namespace LS.DAL
{
    /// <summary>The asset groups (tblAssetGroups).</summary>
    public class AssetGroupRepository
    {
        public List<AssetGroup> GetAssetGroups(int? assetGroupId = null)
        {
            // A null id makes "@id IS NULL" true, so every group is returned; a given id returns
            // at most that one group.
            return DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup, Dynamic FROM tblAssetGroups WHERE @id IS NULL OR AssetGroupID = @id ORDER BY AssetGroup",
                DB.NewDBParameter("@id", assetGroupId)).Rows.Cast<DataRow>()
                .Select(row => new AssetGroup { AssetGroupId = (int)row["AssetGroupID"], Name = row["AssetGroup"].ToString(), Dynamic = (bool)row["Dynamic"] }).ToList();
        }
    }
}
