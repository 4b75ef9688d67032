namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// What queued the scan of an asset.
    /// </summary>
    public enum ScannedBy
    {
        Unknown = 0,
        ServiceItself = 1,
        Schedule = 2
    }
}
