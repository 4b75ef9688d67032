/*
 * Writes a fixed HTML notice, with an icon from the PathPrefix images folder, saying the feature
 * is not available in the Free or Standard editions and linking to a pricing page. No access or
 * permission check runs before rendering.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class incstandard : System.Web.UI.Page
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
        writer.Write("\n<table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\n  <tr>\n    <td><table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n      <tr>\n        <td width=\"34\" valign=\"top\"><img src=\"");
        writer.Write(LS.General.PathPrefix());
        writer.Write("images/premium.jpg\" width=\"20\" height=\"20\" /></td>\n        <td align=\"right\" valign=\"middle\"><strong><a href=\"https://www.vendor.example/pricing\">This feature is not available in the Free or Standard version of Ralvorix.</a></strong> </td>\n      </tr>\n    </table></td>\n  </tr>\n</table>\n");
    }
}
