namespace PrineMex.Domain
{
    /// <summary>
    /// An asset's custom fields (tblAssetCustom).
    /// </summary>
    public partial class AssetCustom
    {
        public int AssetId { get; set; }
    }
}
