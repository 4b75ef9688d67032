using System.Collections.Generic;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL
{
    /// <summary>
    /// The assets waiting for an LsPush fallback file, keyed by their lower-case AssetUnique; the
    /// list is used under LockLsFallBackList.
    /// </summary>
    public interface ILsFallBackListManager
    {
        object LockLsFallBackList { get; }
        Dictionary<string, FallBackClass> LsFallBackProcessList { get; }
    }
}
