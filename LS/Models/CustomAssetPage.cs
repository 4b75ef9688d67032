namespace LS.Models
{
    /// <summary>The configured extra tab of the asset pages.</summary>
    public class CustomAssetPage
    {
        public string Title;
        public string Icon;
    }
}
