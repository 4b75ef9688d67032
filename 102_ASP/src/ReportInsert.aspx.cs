/*
 * Shows a report for editing after a permission check, with an optional width limit taken from the
 * query.
 */
using System;
using LS.Enums;
using LS.Models.ViewModels;
using LS.WS;

public partial class ReportInsert : LS.NoViewStatePage
{
    public ReportLoadViewModel ViewModel;
    public int MaxWidth;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Rep_Edit);
        if (!String.IsNullOrEmpty(Request["maxwidth"]))
        {
            // Int32.Parse throws on a non-numeric maxwidth; without the parameter MaxWidth stays
            // 0.
            MaxWidth = Int32.Parse(Request["maxwidth"]);
        }
        ViewModel = Reportaspx.Report_Load(sender, e);
    }
}
