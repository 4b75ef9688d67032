namespace PrineMex.Logging
{
    /// <summary>
    /// Where a log call's text is meant to go; the logger writes it with the other parts of the line.
    /// </summary>
    public enum LoggingType
    {
        Log,
        Database,
        Scanning,
        PUBLIC,
        AppendSeperator
    }
}
