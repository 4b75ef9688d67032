using System;

namespace PrineMex.Domain.WindowsCluster
{
    /// <summary>
    /// An event of a cluster node's log (tblWindowsClusterLog); its message is shared (NtlogMessage).
    /// </summary>
    public class WindowsClusterLog
    {
        public DateTime TimeGenerated { get; set; }
        public int EventCode { get; set; }
        public int EventType { get; set; }
        public string SourceName { get; set; }
        public string MessageContent { get; set; }
        public NtlogMessage NtlogMessage { get; set; }
    }
}
