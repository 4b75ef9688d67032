namespace LS.Enums
{
    /// <summary>The licensed features of the asset tabs that name their feature by type (FeatureError.aspx's "feature" value).</summary>
    public enum FeatureType
    {
        OID = 41,
        ActiveCredentials = 42,
        ODMT = 43
    }
}
