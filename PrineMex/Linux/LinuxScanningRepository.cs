using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Softwares;
using PrineMex.Utilities;

namespace PrineMex.Linux
{
    /// <summary>
    /// Saves the Linux data that an SSH login read from an asset. The build has no SSH client, so no
    /// scan reads Linux data and there is nothing to save: ScanningAsset carries none.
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
            // The Linux data of an SSH login would be saved here; see above.
        }
    }
}
