/*
 * Produces QR code output after the Viewassets permission check. Render writes nothing itself: a
 * single parameter with any value, even empty, selects LS.General.QRCodesSingle, and its absence
 * selects LS.General.QRCodes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class qrcodes : System.Web.UI.Page
{
    protected override void OnPreInit(EventArgs e)
    {
        base.OnPreInit(e);
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Viewassets);
        if (Request["single"] != null)
        {
            LS.General.QRCodesSingle();
            return;
        }
        LS.General.QRCodes();
    }
}
