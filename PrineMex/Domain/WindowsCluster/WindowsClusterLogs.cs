using System.Collections.Generic;

namespace PrineMex.Domain.WindowsCluster
{
    /// <summary>
    /// The cluster log events of one scan.
    /// </summary>
    public class WindowsClusterLogs
    {
        public List<WindowsClusterLog> Logs { get; } = new List<WindowsClusterLog>();
    }
}
