/*
 * Loads scan status into three public fields through LS.WS.Scanstatus.Load once the user passes
 * the Viewassets check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class scanstatus : LS.NoViewStatePage
{
    public bool Inprogress;
    public int Placeinqueue;
    public bool Serverdown;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a current user the response is emptied and ended, which in ASP.NET stops the
        // request by throwing ThreadAbortException.
        if (LS.User.Current() == null)
        {
            Response.Clear();
            Response.End();
            return;
        }

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Viewassets);



        LS.WS.Scanstatus.Load(sender, e, out Inprogress, out Placeinqueue, out Serverdown);
    }
}
