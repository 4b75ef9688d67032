namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The priority of an asset in the computer wait queue; the lower value is taken first.
    /// </summary>
    public enum ScanPriority
    {
        High = 0,
        Low = 1
    }
}
