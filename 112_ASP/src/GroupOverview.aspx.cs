/*
 * Backs the group overview widget page. Page_Load checks the Overview permission and, when Action
 * is getdynamicgroupcount, writes the number of rows LS.DynamicGroup.Querybuilder returns for the
 * requested group; the widget's script puts that number into each dynamic group's count cell.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

using LS;

public class Widgets_GroupOverview : LS.NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Overview);

        HttpContext ctx = HttpContext.Current;


        if (ctx.Request["Action"] == "getdynamicgroupcount")
        {
            GetDynamicGroupCount();
        }
    }

    static int GetDynamicGroupCount()
    {
        HttpContext ctx = HttpContext.Current;

        // Request lookups ignore case, so the script's dynamicGroupId parameter matches this key.
        string dynamicGroupID = ctx.Request["dynamicGroupID"];
        DataTable groupAssets = LS.DynamicGroup.Querybuilder(dynamicGroupID);

        int count = groupAssets.Rows.Count;

        ctx.Response.Write(count);
        return count;
    }

}
