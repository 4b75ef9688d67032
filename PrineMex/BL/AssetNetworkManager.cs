using PrineMex.IBL;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    /// <summary>
    /// The network cards of assets (tblNetwork).
    /// </summary>
    public class AssetNetworkManager : IAssetNetworkManager
    {
        private readonly IDB db;

        public AssetNetworkManager(IDB db)
        {
            this.db = db;
        }

        /// <summary>
        /// The MAC of the asset's network card that holds the address, or empty.
        /// </summary>
        public string GetMacAddress(int assetId, string ipAddress, IDbContext dbContext)
        {
            object mac = db.ExecuteScalar(dbContext.Connection, "SELECT TOP 1 MACAddress FROM tblNetwork WHERE AssetID = @assetid AND IPAddress = @ip AND MACAddress <> ''",
                db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@ip", ipAddress ?? string.Empty));
            return mac as string ?? string.Empty;
        }
    }
}
