/*
 * Adds the Active Directory schedule, the domain controllers, the credentials, the cloud and
 * performance counter target caches and the licence check for new assets.
 */
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.Domain.ScanningTargets;
using PrineMex.Utilities.Credentials;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysAdsiScheduleCache TsysAdsiSchedule { get; }
        TsysDomainControllersCache TsysDomainControllers { get; }
        CredentialManager CredentialManager { get; }
        /// <summary>
        /// Each TargetCache holds the targets of the one kind given as its type argument.
        /// </summary>
        TargetCache<VMwareWorkspaceOneUemScanningTarget> VMwareWorkspaceOneUemScanningTargetCache { get; }
        TargetCache<ChromeOsScanningTarget> ChromeOsScanningTargetCache { get; }
        TargetCache<PerformanceCounterTarget> PerformanceCounterTargetsCache { get; }
        /// <summary>Whether scans may add no new assets (the licence is not valid).</summary>
        bool ShouldStopAssetCreation(IDbConnection connection);
    }
}
