namespace PrineMex.Logging
{
    /// <summary>
    /// Something that a log line names as its subject (a scanned asset).
    /// </summary>
    public interface IHasLoggingDescription
    {
    }
}
