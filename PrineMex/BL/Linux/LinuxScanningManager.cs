using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Linux;
using PrineMex.IBL.Softwares;
using PrineMex.Linux;
using PrineMex.Utilities;

namespace PrineMex.BL.Linux
{
    /// <summary>
    /// Saves the Linux data of an asset that an SSH login scanned, through the Linux repository.
    /// </summary>
    public class LinuxScanningManager : ILinuxScanningManager
    {
        private readonly IDateTimeService dateTimeService;
        private readonly ISoftwareUniManager softwareUniManager;

        public LinuxScanningManager(IDateTimeService dateTimeService, ISoftwareUniManager softwareUniManager)
        {
            this.dateTimeService = dateTimeService;
            this.softwareUniManager = softwareUniManager;
        }

        public void SaveLinuxInfo(ScanningAsset asset, IDbConnection conn)
        {
            new LinuxScanningRepository(dateTimeService, softwareUniManager).SaveLinuxInfo(asset, conn);
        }
    }
}
