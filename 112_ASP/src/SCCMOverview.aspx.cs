/*
 * Page code-behind that checks website access, then hands loading to LS.Widgets.SCCMOverview.Load,
 * which receives the public AssetCounts dictionary by reference.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;

public partial class Widgets_SCCMOverview : LS.NoViewStatePage
{
    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    public Dictionary<string, int> AssetCounts = new Dictionary<string, int>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check runs first, so the widget load happens only after it returns.
        General.CheckWebsiteAccess();
        LS.Widgets.SCCMOverview.Load(sender, e, ref AssetCounts);
    }
}
