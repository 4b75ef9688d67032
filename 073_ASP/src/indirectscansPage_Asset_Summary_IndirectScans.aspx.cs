/*
 * Loads every indirect scan for the asset named by the AssetID request value, for a summary view
 * to read, once the current user passes the ViewAssets check.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models;

public partial class Asset_Summary_IndirectScans : NoViewStatePage
{
   
    private static readonly IndirectScanController IndirectScanController = new IndirectScanController(new IndirectScanRepository());
    public List<IndirectScan> IndirectScans = new List<IndirectScan>();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ViewAssets);

        int assetId = int.Parse(Request["AssetID"]);
        // Replaces the initial empty list; int.Parse throws if AssetID is missing or not numeric.
        IndirectScans = IndirectScanController.GetAll(assetId);
    }
}
