/*
 * Adds the cache of IP exclusions used while scanning IP ranges.
 */
using PrineMex.BL.DatabaseCache;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysIPExcludeCache TsysIPExclude { get; }
    }
}
