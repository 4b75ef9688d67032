using System.Collections.Generic;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The event-log schedules of this server, read from tsyslogschedule on each GetData.
    /// </summary>
    public class TsysLogScheduleCache
    {
        private readonly IScanConfig scanConfig;

        public TsysLogScheduleCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public IEnumerable<TsysLogScheduleCachedRow> GetData()
        {
            return TsysAdsiScheduleCache.Read<TsysLogScheduleCachedRow>(scanConfig, "tsyslogschedule");
        }
    }
}
