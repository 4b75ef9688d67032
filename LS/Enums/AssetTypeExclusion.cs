namespace LS.Enums
{
    /// <summary>The asset type that the select asset dialog (AssetActions.aspx?typeexclusion=) leaves out; AllAssets is no type, so none is left out.</summary>
    public enum AssetTypeExclusion
    {
        AllAssets = -2
    }
}
