/*
 * SaveOrUpdateData opens the connection, deletes the asset's row and inserts a new one, so no
 * earlier value survives a save.
 */
using PrineMex.Domain.vCenter;
using PrineMex.IBL.Vmware;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Vmware
{
    /// <summary>
    /// The data of scanned ESXi hosts, one row per asset (tblEsxiInfo).
    /// </summary>
    public class EsxiManager : IEsxiManager
    {
        private readonly IDB db;

        public EsxiManager(IDB db)
        {
            this.db = db;
        }

        public void SaveOrUpdateData(Esxi esxi, IDbContext dbContext)
        {
            // The connection is opened here, before either statement.
            db.OpenConn(dbContext.Connection);
            // Deleting first means a repeated save for one asset leaves a single row.
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblEsxiInfo WHERE AssetID = @assetid", db.NewDBParameter("@assetid", esxi.AssetId));
            // Null text values are saved as empty strings, and a null UpTime is saved as NULL.
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblEsxiInfo (AssetID, Hostname, Vendor, Model, Serial, UpTime) VALUES (@assetid, @hostname, @vendor, @model, @serial, @uptime)",
                db.NewDBParameter("@assetid", esxi.AssetId), db.NewDBParameter("@hostname", esxi.Hostname ?? string.Empty), db.NewDBParameter("@vendor", esxi.Vendor ?? string.Empty),
                db.NewDBParameter("@model", esxi.Model ?? string.Empty), db.NewDBParameter("@serial", esxi.Serial ?? string.Empty), db.NewDBParameter("@uptime", (object)esxi.UpTime ?? System.DBNull.Value));
        }
    }
}
