namespace LS.Enums
{
    /// <summary>Whether an LsAgent group takes scans (tsysEchoGroups.Status), as the pages' scripts number it.</summary>
    public enum LsAgentGroupState
    {
        Enabled = 1,
        Disabled = 2
    }

    /// <summary>Whether an LsAgent asset sends scans (tsysEchoAssets.Status): the pages' enable (1) and disable (2) buttons.</summary>
    public enum LsAgentAssetState
    {
        Enabled = 1,
        Disabled = 2
    }

    /// <summary>The features of a user's licence that a page names when it shows FeatureError.aspx.</summary>
    public enum UserFeature
    {
        LsAgent = FeatureErrorType.LicenseLimitLsAgent
    }
}
