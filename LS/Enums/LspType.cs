namespace LS.Enums
{
    /// <summary>The kinds of asset that the asset picker of the deployment schedules offers (assettype).</summary>
    public enum LspType
    {
        All = 0
    }
}
