namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// An asset type that is not to be scanned.
    /// </summary>
    public class TsysAssetTypeExcludeCachedRow
    {
        public int AssetType { get; set; }
    }
}
