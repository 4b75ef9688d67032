namespace LS.Enums
{
    /// <summary>Which of a Windows asset's software its software tab lists (softcomp.aspx?filter=).</summary>
    public enum WindowsSoftwareFilterType
    {
        NoFilter = 0,
        ShowNormalSoftware = 1,
        ShowMsStoreApps = 2
    }
}
