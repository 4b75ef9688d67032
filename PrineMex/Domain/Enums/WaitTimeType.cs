namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Scan steps whose last run is kept per asset in TsysLastscan, by their config code.
    /// </summary>
    public enum WaitTimeType
    {
        Discovery_HyperV_InProgress = 71
    }
}
