namespace LS.Models.Assets
{
    /// <summary>A heading row of an asset page's summary table.</summary>
    public class AssetSummaryHeaderRow
    {
        public string Id;
        public string Title;
    }
}
