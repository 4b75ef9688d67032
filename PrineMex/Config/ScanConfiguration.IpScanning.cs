/*
 * Gives the IP exclusion cache, built from this configuration on first read.
 */
using PrineMex.BL.DatabaseCache;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        private TsysIPExcludeCache tsysIPExclude;

        public TsysIPExcludeCache TsysIPExclude => tsysIPExclude ??= new TsysIPExcludeCache(this);
    }
}
