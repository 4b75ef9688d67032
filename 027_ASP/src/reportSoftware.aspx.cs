/*
 * Page that checks the current user's report permission, then fills ViewModel with the result of
 * WS.Reportaspx.Report_Load, passing along its load arguments.
 */
using System;
using System.Web;
using LS;
using WS = LS.WS;
using LS.Filters;
using LS.Enums;
using LS.Extensions;
using LS.Models.Filters;
using LS.Models.Reports;
using LS.Models.ViewModels;

public class reportSoftware : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.CanViewReports);
        ViewModel = WS.Reportaspx.Report_Load(sender, e);
    }

    /// <summary>
    /// Null until Page_Load assigns it.
    /// </summary>
    public ReportLoadViewModel ViewModel;
}
