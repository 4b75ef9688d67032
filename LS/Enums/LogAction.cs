namespace LS.Enums
{
    /// <summary>What a user did to a setting, as the web console's log records it.</summary>
    public enum LogAction
    {
        Added = 1,
        Edited = 2,
        Deleted = 3
    }
}
