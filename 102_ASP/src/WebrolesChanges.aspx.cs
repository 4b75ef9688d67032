/*
 * Shows a one-time notice about changed web permissions. Page_Load checks website access, then
 * clears the showrolechanges flag in the database and in application state; Render writes fixed
 * HTML with two links, each built from PathPrefix output followed by a relative configuration
 * path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class WebrolesChanges : LS.NoViewStatePage 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        // With no WHERE clause every tsysconfig row is updated, and the Application entry set next
        // is shared by all sessions of the application.
        LS.DB.ExecuteNonQuery("UPDATE tsysconfig SET showrolechanges = 0");
        Application["showrolechange"] = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        writer.Write("\n\n<p>\n    Welcome to Ralvorix 6.0!\n</p>\n<p>\n    You'll notice we've made some changes to website permissions. \n    A single field, located <a href=\"");
        writer.Write(LS.General.PathPrefix());
        writer.Write("configuration/WebUsers/\" target=\"_blank\">here</a>, now controls basic access to the Ralvorix web console. \n    In addition, <a href=\"");
        writer.Write(LS.General.PathPrefix());
        writer.Write("configuration/HelpdeskUsers/\" target=\"_blank\">this page</a> allows you to define custom sets of console permissions, so-called \"roles\", and assign users to them. \n    Permissions from previous Ralvorix releases are still available. We've added many new ones as well, to accommodate the new help desk features.\n</p>");
    }
}
