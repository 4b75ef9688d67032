using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Softwares;
using PrineMex.Utilities;

namespace PrineMex.Linux
{
    /// <summary>
    /// Saves the Linux data that an SSH scan read from an asset.
    /// </summary>
    public class LinuxScanningRepository
    {
        private readonly IDateTimeService dateTimeService;
        private readonly ISoftwareUniManager softwareUniManager;

        public LinuxScanningRepository(IDateTimeService dateTimeService, ISoftwareUniManager softwareUniManager)
        {
            this.dateTimeService = dateTimeService;
            this.softwareUniManager = softwareUniManager;
        }

        public void SaveLinuxInfo(ScanningAsset asset, IDbConnection conn)
        {
        }
    }
}
