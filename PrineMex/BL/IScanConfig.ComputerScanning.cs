/*
 * Adds the cached file, registry, workgroup and user schedule tables used by computer scans.
 */
using PrineMex.BL.DatabaseCache;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysFilesCache TsysFiles { get; }
        TsysRegistryCache TsysRegistry { get; }
        TsysAsWorkgroupsCache TsysAsWorkgroups { get; }
        TsysUserScheduleCache TsysUserSchedule { get; }
    }
}
