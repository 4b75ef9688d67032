using PrineMex.IDL.Mac;

namespace PrineMex.DL.Mac
{
    /// <summary>
    /// The MacOsInfo rows of assets (tblMacOSInfo).
    /// </summary>
    public class MacOsInfoRepository : AssetDetailRepository<Domain.Mac.MacOsInfo>, IMacOsInfoRepository
    {
        public MacOsInfoRepository()
            : base("tblMacOSInfo", "SystemVersion", "LastChanged")
        {
        }
    }
}
