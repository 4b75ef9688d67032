/*
 * On each load, reads the assetid query value and fills the protected AdGroups list with
 * AdGroup.Find's results for that asset.
 */
using System;
using ADODB;
using LS;
using LS.Models.ActiveDirectory;
using System.Collections.Generic;

public partial class Asset_Summary_AdGroups : System.Web.UI.Page
{
    private Int32 assetId;

    protected List<AdGroup> AdGroups;

    protected void Page_Load(object sender, EventArgs e)
    {
        assetId = WebSafe.GetInt(Request.QueryString, "assetid", true);
        AdGroups = AdGroup.Find(assetId);
    }
}
