namespace PrineMex.Domain
{
    /// <summary>
    /// The cached items that a system update refreshes.
    /// </summary>
    public enum SystemUpdate
    {
        SoftwareDetection
    }
}
