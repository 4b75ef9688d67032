namespace PrineMex.Logging
{
    /// <summary>
    /// The level of a log line. The levels below Info are written only in debug mode.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        TRACE,
        Debug,
        DEBUG,
        Debug3,
        Detail,
        Verbose,
        Full,
        Log2,
        Log3,
        Dispatch,
        Info,
        INFO,
        Information,
        Informational,
        MinimumInfo,
        MoreInfo,
        MINIMAL,
        High,
        Warn,
        WARN,
        Warning,
        WARNING,
        Error,
        ERROR,
        Fatal
    }
}
