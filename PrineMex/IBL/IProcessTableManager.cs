using System.Collections.Generic;

namespace PrineMex.IBL
{
    /// <summary>
    /// The assets being scanned right now: lowercased asset key to IP address.
    /// </summary>
    public interface IProcessTableManager
    {
        object LockProcessTable { get; }
        Dictionary<string, string> ProcessTable { get; }
    }
}
