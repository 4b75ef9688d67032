/*
 * Returns XML suggestions for the text in q. After the Viewassets permission check, Render clears
 * any buffered output and writes only the result of LS.General.GetXML, as text/xml.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class autosuggest : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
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
        Response.Clear();

        // An absent or empty q leaves the response empty.
        if (!String.IsNullOrEmpty(Request["q"]))
        {
            Response.ContentType = "text/xml";
            Response.Write(LS.General.GetXML(Server.UrlDecode(Request["q"])));
        }
    }
}
