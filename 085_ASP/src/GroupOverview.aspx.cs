/*
 * After a read-only role check, answers a request whose Action value is getdynamicgroupcount by
 * running the dynamic group's query and writing its row count as the response text.
 */
using System;
using Ralvorix.PSE.Creator;
using Ralvorix.PSE.Creator.Context;
using LS.Enums;
using System.Net.Mime;
using System.Web;
using Ralvorix.PSE.Creator.Result;
using Ralvorix.PSE.Creator.Request;
using LS.Db;
using ASP;
using LS.Logging;
using LS.Models.DTO;

public partial class Widgets_GroupOverview : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ReadOnly);
        
        var context = System.Web.HttpContext.Current;
        // With any other or missing Action value, nothing is written here.
        if (context.Request["Action"] == "getdynamicgroupcount")
        {
            // The returned count is discarded; the caller only gets the text written to the
            // response.
            GetDynamicGroupCount();
        }
    }
    
    private static int GetDynamicGroupCount()
    {
        var context = System.Web.HttpContext.Current;
        var dynamicGroupId = context.Request["dynamicGroupID"];
        var dt = LS.DynamicGroup.Querybuilder(dynamicGroupId);
        var nrOfAssets = dt.Rows.Count;
        
        // For example, a query returning 12 rows writes the text 12.
        context.Response.Write(nrOfAssets);
        return nrOfAssets;
    }
}
