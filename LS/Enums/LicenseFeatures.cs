namespace LS.Enums
{
    /// <summary>Licensed features that a page names when it shows FeatureError.aspx (its "feature" value).</summary>
    public enum LicenseFeatures
    {
        AssetRadar = 200,
        EnhancedDiscoveryRecognition = 201,
        MibScanning = 202
    }
}
