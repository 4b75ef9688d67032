namespace LS.Enums
{
    /// <summary>Features that a licence without access to features leaves out (FeatureError.aspx's "feature" value).</summary>
    public enum RestrictedFeature
    {
        Credentials = 42
    }
}
