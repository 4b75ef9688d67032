/*
 * Handles a chart widget's settings control: Page_Load enforces access, hands the declared form
 * controls to LS.Widgets.Chart.Load through a ChartViewModel, and sets the translated save
 * caption.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Models;
using LS.Models.ViewModels.Widgets;

public class Controls_chart : BaseControl, IReadOnlySessionState, IRequiresSessionState
{
    protected RadioButtonList charttype;
    protected DropDownList report;
    protected TextBox txtshowtop;
    protected TextBox txtheight;
    protected CheckBox chkdatatable;
    protected CheckBox chkShowlegend;
    protected DropDownList drplegendposition;
    protected Button save;
    protected HtmlForm WidgetForm;
    protected DataGrid tabledata;

    public ChartViewModel ViewModel;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();

        // Access needs Reports_View or agent status; Response.Redirect ends the request, so the
        // view model is never built for anyone else.
        if (!LS.User.Current().IsInRole(Permission.Reports_View) && !LS.User.Current().IsAgent())
        {
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + WebUser.GetPermissionDescription(Permission.Reports_View) + "%20or%20Agent%20Permissions");
        }

        // The view model carries references to this page's controls, so whatever Chart.Load does
        // to them shows in this page's output; save is not passed and is labelled here instead.
        ViewModel = new ChartViewModel()
        {
            WidgetForm = WidgetForm,
            Chkdatatable = chkdatatable, 
            ChkShowlegend = chkShowlegend, 
            Drplegendposition = drplegendposition, 
            Report = report, 
            Txtheight = txtheight, 
            Charttype = charttype, 
            Tabledata = tabledata, 
            Txtshowtop = txtshowtop
        };
        LS.Widgets.Chart.Load(ViewModel);

        save.Text = Tr.Do("Save Settings");
    }
}
