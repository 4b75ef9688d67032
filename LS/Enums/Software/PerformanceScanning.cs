namespace LS.Enums.Software
{
    /// <summary>The limits of the performance scanning targets.</summary>
    public enum PerformanceScanning
    {
        /// <summary>The shortest interval of a target, in minutes.</summary>
        MinimalScanInterval = 15
    }
}
