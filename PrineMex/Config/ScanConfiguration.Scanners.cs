/*
 * Holds the credential manager and scanner caches, and the target caches of performance counter,
 * ChromeOS and Workspace ONE UEM scanning. The ADSI schedule and domain controller caches are
 * built on first read with this configuration. The rest exist from construction, and Refresh
 * reloads the credentials and forces the three target caches to reload. ShouldStopAssetCreation
 * decides from the license state alone.
 */
using System.Data;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL.PerformanceCounters;
using PrineMex.DL.ScanningTargets;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.Domain.ScanningTargets;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.License;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        private TsysAdsiScheduleCache tsysAdsiSchedule;
        private TsysDomainControllersCache tsysDomainControllers;

        public TsysAdsiScheduleCache TsysAdsiSchedule => tsysAdsiSchedule ??= new TsysAdsiScheduleCache(this);
        public TsysDomainControllersCache TsysDomainControllers => tsysDomainControllers ??= new TsysDomainControllersCache(this);
        public CredentialManager CredentialManager { get; } = new CredentialManager();
        public TargetCache<PerformanceCounterTarget> PerformanceCounterTargetsCache { get; } = new TargetCache<PerformanceCounterTarget>(new PerformanceCounterTargetRepository().GetAll);
        public TargetCache<ChromeOsScanningTarget> ChromeOsScanningTargetCache { get; } = new TargetCache<ChromeOsScanningTarget>(new ChromeOsScanningTargetRepository().GetAll);
        public TargetCache<VMwareWorkspaceOneUemScanningTarget> VMwareWorkspaceOneUemScanningTargetCache { get; } = new TargetCache<VMwareWorkspaceOneUemScanningTarget>(new VMwareWorkspaceOneUemScanningTargetRepository().GetAll);

        public bool ShouldStopAssetCreation(IDbConnection connection)
        {
            // Returns true when LicenseCache is null, as before one is assigned, or when its
            // status is anything other than OK.
            return LicenseCache == null || LicenseCache.LicenseStatus != LicenseStatus.OK;
        }
    }
}
