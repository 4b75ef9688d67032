/*
 * Fills DsWarranty with one asset's warranty detail rows after the ViewAssets role check, keyed by
 * the parsed AssetID request value.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using System.Data.SqlClient;
using System.Data;

public partial class Asset_Summary_WarrantySummaryData : NoViewStatePage
{
    public DataTable DsWarranty = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
        int assetid = int.Parse(Request["AssetID"]);

        // The inner join gives one row per detail of each matching warranty, skipping warranties
        // with no details and those whose LastWarrantySuccess is null; rows come out with the
        // latest WarrantyEndDate first.
        DsWarranty = DB.ExecuteDataset(@"SELECT tblWarranty.PurchaseCountry, tblWarranty.ShipDate, tblWarrantyDetails.WarrantyStartDate,
                                        tblWarrantyDetails.WarrantyEndDate,tblWarrantyDetails.ServiceType FROM tblWarranty
                                        INNER JOIN tblWarrantyDetails ON tblWarranty.WarrantyId = tblWarrantyDetails.WarrantyId
                                        WHERE (NOT (tblWarranty.LastWarrantySuccess IS NULL)) AND (tblWarranty.AssetId = @assetid)
                                        ORDER BY tblWarrantyDetails.WarrantyEndDate DESC", true, DB.NewDBParameter("@assetid", assetid));
    }
}
