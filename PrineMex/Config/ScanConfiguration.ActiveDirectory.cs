using System.Data;
using PrineMex.BL.DatabaseCache;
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
        public PerformanceCounterTargetsCache PerformanceCounterTargetsCache { get; } = new PerformanceCounterTargetsCache(new PrineMex.DL.PerformanceCounters.PerformanceCounterTargetRepository());
        public ChromeOsScanningTargetCache ChromeOsScanningTargetCache { get; } = new ChromeOsScanningTargetCache(new PrineMex.DL.ScanningTargets.ChromeOsScanningTargetRepository());
        public VMwareWorkspaceOneUemScanningTargetCache VMwareWorkspaceOneUemScanningTargetCache { get; } = new VMwareWorkspaceOneUemScanningTargetCache(new PrineMex.DL.ScanningTargets.VMwareWorkspaceOneUemScanningTargetRepository());

        public bool ShouldStopAssetCreation(IDbConnection connection)
        {
            return LicenseCache == null || LicenseCache.LicenseStatus != LicenseStatus.OK;
        }
    }
}
