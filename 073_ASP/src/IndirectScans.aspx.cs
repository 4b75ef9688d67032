/*
 * On each load, reads the assetid query value and stores IndirectScan.Find's results for that
 * asset in the protected IndirectScans list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ADODB;
using LS;
using LS.Enums;
using LS.Extensions;
using LS.Models;
using LS.Models.Assets;
using LS.WS;

public partial class Asset_Summary_IndirectScans : Page
{
    protected List<IndirectScan> IndirectScans;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // The id is kept local because nothing else on the page reads it after the lookup.
        int assetId = WebSafe.GetInt(Request.QueryString, "assetid", true);
        IndirectScans = IndirectScan.Find(assetId);
    }
}
