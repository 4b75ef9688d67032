using System;
using PrineMex.Domain.Enums;

namespace PrineMex.Domain
{
    /// <summary>
    /// The installation's settings, one tsysConfig row.
    /// </summary>
    public class SystemConfig
    {
        public string AssetState { get; set; }
        public bool FirstRun { get; set; }
        public InstallationMode InstallationMode { get; set; }
        public InstallStatus InstallStatus { get; set; }
        public int Schemaversion { get; set; }
        public string WebsiteAccess { get; set; }
        public DateTime? LastUpdateCheck { get; set; }
        public bool IsExtendedDisplayScanningEnabled { get; set; }
        /// <summary>Whether the cleanup leaves SQL Server's log files as they are.</summary>
        public bool DoNotShrinkLogFiles { get; set; }
        /// <summary>The UDP port of wake-on-LAN packets (tsysConfig.wolport).</summary>
        public int WolPort { get; set; }
        /// <summary>The newest LsPush version; a scan by an older one is flagged on its asset.</summary>
        public string LatestLsPushVersion { get; set; }
    }
}
