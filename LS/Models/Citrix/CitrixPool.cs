/*
 * Carries the pool's stored settings as public fields. Together with the widget half of this
 * partial class, one CitrixPool object holds both the scan's values and what the overview widget
 * lists.
 */
namespace LS.Models.Citrix
{
    /// <summary>A XenServer pool as its scan stores it (tblCitrixPool) with what the summary section shows of it.</summary>
    public partial class CitrixPool
    {
        public int PoolId;
        /// <summary>
        /// Each of the three storage ids is nullable, so a pool can have no default, crash dump or
        /// suspend image storage set.
        /// </summary>
        public int? DefaultStorageId;
        public int? CrashDumpStorageId;
        public int? SuspendImageStorageId;
        public string Description;
        public string Tags;
        public int CpuCount;
        public int SocketCount;
        public string CpuVendor;
        public bool HighAvailability;
        public bool HighAvailabilityAllowOvercommit;
        public string HighAvailabilityClusterStack;
        public int HighAvailabilityHostFailuresToTolerate;
        public bool HighAvailabilityOvercommitted;
        public int HighAvailabilityPlanExistsFor;
        public bool LivePatching;
        public bool PolicyNoVendorDevice;
        public bool RedoLog;
        public string VSwitchController;
        public bool WorkloadBalancing;
        public string WorkloadBalancingUrl;
        public string WorkloadBalancingUsername;
        public bool WorkloadBalancingVerifyCert;
    }
}
