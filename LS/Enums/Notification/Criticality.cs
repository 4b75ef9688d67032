namespace LS.Enums.Notification
{
    /// <summary>How urgent an installation status alert is.</summary>
    public enum Criticality
    {
        Warn = 1,
        Medium = 2,
        Critical = 3
    }
}
