using System.Collections.Generic;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The user-scan schedules of this server (directory paths of users to import), read from
    /// tsysUserschedule on each GetData.
    /// </summary>
    public class TsysUserScheduleCache
    {
        private readonly IScanConfig scanConfig;

        public TsysUserScheduleCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public IEnumerable<TsysUserScheduleCachedRow> GetData()
        {
            return TsysAdsiScheduleCache.Read<TsysUserScheduleCachedRow>(scanConfig, "tsysUserschedule");
        }
    }
}
