using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Credentials;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysAdsiScheduleCache TsysAdsiSchedule { get; }
        TsysDomainControllersCache TsysDomainControllers { get; }
        CredentialManager CredentialManager { get; }
        VMwareWorkspaceOneUemScanningTargetCache VMwareWorkspaceOneUemScanningTargetCache { get; }
        ChromeOsScanningTargetCache ChromeOsScanningTargetCache { get; }
        PerformanceCounterTargetsCache PerformanceCounterTargetsCache { get; }
        /// <summary>Whether scans may add no new assets (the licence is not valid).</summary>
        bool ShouldStopAssetCreation(IDbConnection connection);
    }
}
