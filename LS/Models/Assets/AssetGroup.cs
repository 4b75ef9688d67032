/*
 * Names an asset group and flags whether it is dynamic.
 */
namespace LS.Models.Assets
{
    /// <summary>An asset group (tblAssetGroups).</summary>
    public class AssetGroup
    {
        public int AssetGroupId;
        public string Name = "";
        public bool Dynamic;
    }
}
