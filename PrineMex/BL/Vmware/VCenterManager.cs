/*
 * SaveOrUpdateData opens the connection, then replaces the asset's row by deleting it and
 * inserting the vendor and full name.
 */
using PrineMex.Domain.vCenter;
using PrineMex.IBL.Vmware;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Vmware
{
    /// <summary>
    /// The data of scanned vCenter servers, one row per asset (tblVCenterInfo).
    /// </summary>
    public class VCenterManager : IVCenterManager
    {
        private readonly IDB db;

        public VCenterManager(IDB db)
        {
            this.db = db;
        }

        public void SaveOrUpdateData(VCenter vCenter, IDbContext dbContext)
        {
            db.OpenConn(dbContext.Connection);
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblVCenterInfo WHERE AssetID = @assetid", db.NewDBParameter("@assetid", vCenter.AssetId));
            // A missing ProductInfo, or a null Vendor or FullName in it, is saved as an empty
            // string, so a row is written even with no product data.
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblVCenterInfo (AssetID, Vendor, FullName) VALUES (@assetid, @vendor, @fullname)",
                db.NewDBParameter("@assetid", vCenter.AssetId), db.NewDBParameter("@vendor", vCenter.ProductInfo?.Vendor ?? string.Empty),
                db.NewDBParameter("@fullname", vCenter.ProductInfo?.FullName ?? string.Empty));
        }
    }
}
