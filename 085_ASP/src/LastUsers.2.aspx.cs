/*
 * Handles the last-users page by redirecting each request to the newest-users report page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Lastusers : LS.BaseHelpDeskPage
{
    /// <summary>
    /// Table whose rows the rendering subclass loops over.
    /// </summary>
    protected DataTable dt;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Redirect("/Report/report.aspx?det=web07newestusers");
    }
}
