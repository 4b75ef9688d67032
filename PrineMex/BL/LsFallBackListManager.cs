using System.Collections.Generic;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;

namespace PrineMex.BL
{
    /// <summary>
    /// The assets waiting for an LsPush fallback file, shared by the scans that add them and the
    /// import that takes their files.
    /// </summary>
    public class LsFallBackListManager : ILsFallBackListManager
    {
        public object LockLsFallBackList { get; } = new object();

        public Dictionary<string, FallBackClass> LsFallBackProcessList { get; } = new Dictionary<string, FallBackClass>();
    }
}
