using System;
using System.Web.SessionState;
using ActiveQueryBuilder.Web.Server;

/// <summary>The report editor's actions (~/Report/EditReportActions.aspx?action=): the query is the one that the page's query builder holds.</summary>
public class Report_EditReportActions : LS.NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.EditReports);
        QueryBuilder builder = QueryBuilderStore.Get(Request["qbid"]);
        if (Request["action"] == "freeaqb") QueryBuilderStore.Remove(Request["aqbid"]);
        Response.Write(LS.WS.EditReport.Actions(Request, builder != null ? builder.SQL : "").GetJson());
        Response.End();
    }
}
