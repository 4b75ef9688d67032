/*
 * Serves a file export: OnPreInit fixes UTF-8 output and turns off view state and event
 * validation, then Render, instead of writing markup, checks the Viewassets permission and hands
 * the request's type value to LS.General.ExportFile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class ExportFile : System.Web.UI.Page
{
    protected override void OnPreInit(EventArgs e)
    {
        base.OnPreInit(e);
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Viewassets);
        LS.General.ExportFile(Request["type"]);
    }
}
