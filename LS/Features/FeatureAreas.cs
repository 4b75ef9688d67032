namespace LS.Features
{
    /// <summary>The areas whose feature errors FeatureError.aspx shows.</summary>
    public enum FeatureAreas
    {
        GlobalWarning = 1
    }
}
