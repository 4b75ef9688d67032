/*
 * Holds one shared process table and the lock that callers take before reading or changing the
 * dictionary.
 */
using System.Collections.Generic;

namespace PrineMex.IBL
{
    public class ProcessTableManager : IProcessTableManager
    {
        public object LockProcessTable { get; } = new object();

        public Dictionary<string, string> ProcessTable { get; } = new Dictionary<string, string>();
    }
}
