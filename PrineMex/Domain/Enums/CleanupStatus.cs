namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// The state of one step of the database cleanup of a scanning server.
    /// </summary>
    public enum CleanupStatus
    {
        Idle,
        InProgress,
        Failed,
        Starting,
        Complete,
        Error
    }
}
