namespace LS
{
    public partial class License
    {
        /// <summary>The share of the licensed assets that <paramref name="assetCount"/> assets take, in percent (0 without licensed assets).</summary>
        public int AssetPercentageInUse(int assetCount)
        {
            return Assets <= 0 ? 0 : assetCount * 100 / Assets;
        }
    }
}
