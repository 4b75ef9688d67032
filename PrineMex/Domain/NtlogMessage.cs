namespace PrineMex.Domain
{
    /// <summary>
    /// An event-log message text that log entries share (tblNtlogMessage), found by its hash.
    /// </summary>
    public class NtlogMessage
    {
        public int MessageID { get; set; }
        public string Hash { get; set; }
        public string Message { get; set; }
    }
}
