using System;
using System.Web.SessionState;
using ActiveQueryBuilder.Web.Server;

/// <summary>
/// The report editor's code-behind (~/Report/editreport.aspx?det=): the report's query goes into a new query builder,
/// which the page's SQL editor then keeps up to date; without a free query builder id the page only says so.
/// </summary>
public class qbtest : LS.NoViewStatePage, IRequiresSessionState
{
    public LS.Models.ViewModels.EditReportViewModel ViewModel;

    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderHead;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
    protected global::System.Web.UI.HtmlControls.HtmlForm sqlEditorFrm;
    protected global::ActiveQueryBuilder.Web.WebForms.QueryBuilderControl QueryBuilderControl1;
    protected global::ActiveQueryBuilder.Web.WebForms.ObjectTreeView ObjectTreeView1;
    protected global::ActiveQueryBuilder.Web.WebForms.SubQueryNavigationBar SubQueryNavigationBar1;
    protected global::ActiveQueryBuilder.Web.WebForms.Canvas Canvas1;
    protected global::ActiveQueryBuilder.Web.WebForms.StatusBar StatusBar1;
    protected global::ActiveQueryBuilder.Web.WebForms.Grid Grid1;
    protected global::ActiveQueryBuilder.Web.WebForms.SqlEditor SqlEditor1;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.EditReports);
        ViewModel = LS.WS.EditReport.Load(Request);
        if (ViewModel.QbId != "")
        {
            QueryBuilderStore.Create(ViewModel.QbId).SQL = ViewModel.ReportSql;
            QueryBuilderControl1.InstanceId = ViewModel.QbId;
        }
    }
}
