/*
 * Holds the wait time cache, which Refresh reloads from the database.
 */
using PrineMex.BL.DatabaseCache;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        public TsysWaitTimeCache TsysWaitTime { get; } = new TsysWaitTimeCache();
    }
}
