namespace LS.Enums
{
    /// <summary>What a performance scanning target scans (tblPerformanceCounterTargets.TargetGroupType, the form's radio values 1 to 3).</summary>
    public enum TargetGroupType
    {
        AssetGroup = 1,
        Report = 2,
        REPORT = 2,
        ManualAssetSelection = 3,
        ASSETSELECTION = 3
    }
}
