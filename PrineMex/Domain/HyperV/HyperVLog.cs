using System;

namespace PrineMex.Domain.HyperV
{
    /// <summary>
    /// An event of a Hyper-V host's log (tblHyperVLog); its message is shared (NtlogMessage).
    /// </summary>
    public class HyperVLog
    {
        public DateTime TimeGenerated { get; set; }
        public int EventCode { get; set; }
        public int EventType { get; set; }
        public string SourceName { get; set; }
        public string MessageContent { get; set; }
        public NtlogMessage NtlogMessage { get; set; }
    }
}
