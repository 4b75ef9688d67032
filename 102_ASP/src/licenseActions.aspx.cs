/*
 * Hands every request straight to `LS.RalvorixLicenseActions.Load()`, with no permission check in
 * this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
// ReSharper disable once InconsistentNaming
public class licenseActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        LS.RalvorixLicenseActions.Load();
    }

}
