/*
 * Handles the upgrade page. Website access is checked first. When the request's action is
 * lastupdatecheck, the last update check time is stamped and asset states are updated.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Newtonsoft.Json;
using LS.Enums;
using LS.Controllers;

public class Upgrade : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();

        // Request["action"] matches the value whether it comes from the query string, the form or
        // a cookie.
        if (Request["action"] == "lastupdatecheck")
        {
            // getdate() takes the database server's clock, not the web server's.
            LS.DB.ExecuteNonQuery("update tsysconfig set LastUpdateCheck = getdate()");
            UpdateController.Update(UpdateItem.AssetStates);           
        }
    }
}
