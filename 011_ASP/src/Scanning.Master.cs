/*
 * ASP.NET master page that checks the user's website access on load and sets IsAssetRadar when the
 * det request value matches either of two log views.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Scanning_Scanning : System.Web.UI.MasterPage
{
    public String url = LS.Utils.GetEncodedQueryString();
    public bool IsAssetRadar = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();        

            // An absent or empty det leaves IsAssetRadar false.
            if (!String.IsNullOrEmpty(Request["det"]))
            {
                if (Request["det"] == "web50AssetRadarLogForServer" || Request["det"] == "web50AssetRadarLogForAllServers")
                {
                    IsAssetRadar = true;
                }
            }            
    }
}
