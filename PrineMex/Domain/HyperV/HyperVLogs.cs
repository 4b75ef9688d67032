using System.Collections.Generic;

namespace PrineMex.Domain.HyperV
{
    /// <summary>
    /// The Hyper-V log events of one scan.
    /// </summary>
    public class HyperVLogs
    {
        public List<HyperVLog> Logs { get; } = new List<HyperVLog>();
    }
}
