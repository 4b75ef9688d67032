namespace LS
{
    public partial class License
    {
        /// <summary>The edition and buyer the key names; Free and none without a valid key.</summary>
        public Enums.LicenseType Edition;
        public string Orderedby = "";

        /// <summary>True where the installation holds more than the limit and the 10 % margin above it.</summary>
        public bool Above10PercentOfAssetLimitMargin(int assetCount)
        {
            return assetCount > Assets * 1.1;
        }
    }
}
