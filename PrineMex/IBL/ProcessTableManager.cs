using System.Collections.Concurrent;

namespace PrineMex.IBL
{
    public class ProcessTableManager : IProcessTableManager
    {
        public object LockProcessTable { get; } = new object();

        public ConcurrentDictionary<string, string> ProcessTable { get; } = new ConcurrentDictionary<string, string>();
    }
}
