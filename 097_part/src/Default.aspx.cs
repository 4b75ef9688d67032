/*
 * Sends every request for this page to the LinkWithCloudSite configuration page instead of
 * producing any markup of its own.
 */
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class configuration_itassetdataplatform_default : System.Web.UI.Page
{
    public configuration_itassetdataplatform_default()
    {
        EnableViewState = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // The redirect ends the response here, so this page writes nothing; the target path is
        // appended to the PathPrefix result.
        Response.Redirect(LS.General.PathPrefix() + "configuration/LinkWithCloudSite/Default.aspx");
    }
}
