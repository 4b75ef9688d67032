/*
 * Written from the IP scan's call; the given WarrantyScanner (088) stays out of the build until
 * its warranty scrapers (the makers' warranty sites, which can't be reached here) are written.
 * AddAssetIfNeeded queues an asset with a maker and serial number for the warranty lookup
 * (tsysWarrantyQueue), once.
 */
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.WarrantyScanning
{
    public class WarrantyQueue : IWarrantyScanning
    {
        private readonly IDB db;

        public WarrantyQueue(IDB db)
        {
            this.db = db;
        }

        public void AddAssetIfNeeded(IScanningAsset asset, IDbConnection connection)
        {
            if (asset.AssetIdNumeric <= 0 || string.IsNullOrWhiteSpace(asset.SerialNumber) || string.IsNullOrWhiteSpace(asset.Manufacturer))
            {
                return;
            }

            db.OpenConn(connection);
            db.ExecuteNonQuery(connection, "INSERT INTO tsysWarrantyQueue (AssetID, Manufacturer, Serialnumber) SELECT @assetid, @manufacturer, @serial WHERE NOT EXISTS (SELECT 1 FROM tsysWarrantyQueue WHERE AssetID = @assetid)",
                db.NewDBParameter("@assetid", asset.AssetIdNumeric), db.NewDBParameter("@manufacturer", asset.Manufacturer.Trim()), db.NewDBParameter("@serial", asset.SerialNumber.Trim()));
        }
    }
}
