namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// How a performance counter target names its assets (as the web console's form numbers them).
    /// </summary>
    public enum TargetGroupType
    {
        Undefined = 0,
        AssetGroup = 1,
        Report = 2,
        Assets = 3
    }
}
