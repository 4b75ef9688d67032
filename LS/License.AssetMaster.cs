namespace LS
{
    public partial class License
    {
        /// <summary>The number of assets the license covers; no key is decoded here, so none.</summary>
        public int Assets;

        /// <summary>True where the license lets the installation scan <paramref name="assetCount"/> assets.</summary>
        public bool IsAssetScanningAllowed(int assetCount)
        {
            return HasAccessToFeatures() && assetCount <= Assets;
        }
    }
}
