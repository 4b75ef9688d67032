using PrineMex.IDL.ChromeOs;

namespace PrineMex.DL.ChromeOs
{
    /// <summary>
    /// The ChromeOs rows of assets (tblChromeOs).
    /// </summary>
    public class ChromeOsRepository : AssetDetailRepository<Domain.ChromeOs.ChromeOs>, IChromeOsRepository
    {
        public ChromeOsRepository()
            : base("tblChromeOs", "DeviceId", "SerialNumber", "Status", "OsVersion", "Model", "LastChanged")
        {
        }
    }
}
