/*
 * Holds the file, registry and workgroup caches of computer scanning. The workgroup cache takes
 * this configuration and is built on first read.
 */
using PrineMex.BL.DatabaseCache;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        private TsysAsWorkgroupsCache tsysAsWorkgroups;

        public TsysFilesCache TsysFiles { get; } = new TsysFilesCache();

        public TsysRegistryCache TsysRegistry { get; } = new TsysRegistryCache();

        public TsysAsWorkgroupsCache TsysAsWorkgroups => tsysAsWorkgroups ??= new TsysAsWorkgroupsCache(this);
    }
}
