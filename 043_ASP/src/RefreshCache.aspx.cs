using System;
using System.Web.SessionState;
using LS;
using Newtonsoft.Json;

/// <summary>
/// What the main master's script asks for every little while (helpdesk/RefreshCache.aspx): for an agent, the number of
/// tickets under each of his ticket tabs, counted anew.
/// </summary>
public partial class helpdesk_RefreshCache : NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User user = LS.User.Current();
        user.CheckUserWebsiteAccess();
        if (user.IsAgent()) user.Cache.RefreshTabsTicketCount();
        Response.ContentType = "application/json";
        Response.Write(JsonConvert.SerializeObject(user.Cache));
        Response.End();
    }
}
