namespace PrineMex.Domain.PerformanceCounters
{
    /// <summary>
    /// How a performance counter target names its assets.
    /// </summary>
    public enum TargetGroupType
    {
        Undefined = 0,
        Report = 1,
        AssetGroup = 2,
        Assets = 3
    }
}
