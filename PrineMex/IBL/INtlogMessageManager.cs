using PrineMex.Domain;

namespace PrineMex.IBL
{
    /// <summary>
    /// The event-log message texts that log entries share (tblNtlogMessage).
    /// </summary>
    public interface INtlogMessageManager
    {
        NtlogMessage GetOrCreateNtLogMessage(string message);
    }
}
