/*
 * Loads the active-agent data set for this widget after a read-only role check, turns off response
 * caching, and stores the first table in ActiveAgents sorted by name.
 */
using System;
using System.Data;
using Ralvorix.PSE.Creator;
using Ralvorix.PSE.Creator.Context;
using LS.Enums;
using System.Net.Mime;
using System.Web;
using Ralvorix.PSE.Creator.Result;
using Ralvorix.PSE.Creator.Request;
using LS.Models.DTO;
using LS.Utilities;

public partial class Widgets_ActiveAgents : LS.BaseControl
{
    protected override void OnLoad(EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ReadOnly);
        base.OnLoad(e);
        // These three settings together ask browsers and proxies not to keep a copy, so the agent
        // list is fresh on every request.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        DataSet ds = LS.WS.Widgets.ActiveAgentsWithImage();

        DataView dv = ds.Tables[0].DefaultView;
        // Sorting the DefaultView and then calling ToTable copies the rows in name order.
        dv.Sort = "name ASC";
        ActiveAgents = dv.ToTable();
    }
}
