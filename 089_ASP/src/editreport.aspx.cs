/*
 * Report editing page that no longer renders anything itself. Every load redirects to the Report/
 * path, with the request's raw URL appended.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using LS.WS;

public class editreport : LS.NoViewStatePage
{
    public string lastsaved = "";
    public string lastsavedby = "";
    public string prevlink = "";
    public string reporttitle = "";
    public bool showTitle = true;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        //redirect to new url /Report/ instead of editreport.aspx
        Response.Redirect(LS.General.PathPrefix() + @"Report/" + Request.RawUrl);
    }
}
