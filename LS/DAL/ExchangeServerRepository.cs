/*
 * Reads one Exchange server by its asset id, adding the asset's name and last-seen time as Name
 * and LastScanned.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The scanned Exchange servers (tblExchangeServer).</summary>
    public class ExchangeServerRepository
    {
        public DataTable GetExchangeServer(int assetId)
        {
            // Because of the inner join, a server with no asset row yields an empty table.
            return DB.ExecuteDataset(@"SELECT tblExchangeServer.AssetID AS AssetId, tblAssets.AssetName AS Name, tblExchangeServer.Edition, tblExchangeServer.ServerRole,
    tblExchangeServer.ExchangeVersion, tblExchangeServer.AdminDisplayVersion, tblExchangeServer.ProductId, tblExchangeServer.DataPath,
    tblExchangeServer.WhenCreatedUTC, tblExchangeServer.WhenChangedUTC, tblAssets.Lastseen AS LastScanned
FROM tblExchangeServer INNER JOIN tblAssets ON tblAssets.AssetID = tblExchangeServer.AssetID
WHERE tblExchangeServer.AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }
    }
}
