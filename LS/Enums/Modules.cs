namespace LS.Enums
{
    /// <summary>The licensed modules that a page names when it shows FeatureError.aspx (its "feature" value).</summary>
    public enum Modules
    {
        vCenter = 44
    }
}
