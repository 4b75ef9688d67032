namespace LS.Enums
{
    /// <summary>Licensed features whose widgets show FeatureError.aspx's notice (its <see cref="FeatureErrorType"/>) without a licence.</summary>
    public enum RalvorixFeature
    {
        AWS = FeatureErrorType.WarningLicenseAmazon
    }
}
