using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using LS.Models.AutoUpdate;

/// <summary>
/// Code-behind of the auto-update actions (configuration/AutoUpdate/AutoUpdateActions.aspx), which the first commit
/// holds only as its precompiled page: the maintenance window's dialog and the fields it reads.
/// </summary>
public partial class configuration_AutoUpdate_AutoUpdateActions : LS.NoViewStatePage
{
    protected HtmlForm frmAutoUpdateMaintenancePeriod;
    /// <summary>The days of the dialog's boxes, Monday first.</summary>
    public IEnumerable<DayOfWeek> Days = Enumerable.Range(1, 7).Select(d => (DayOfWeek)(d % 7));
    public AutoUpdateConfig AutoUpdateConfig;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.CONFIGURATION_CHANGE);
        LS.WS.AutoUpdate.AutoUpdate.Actions(ref AutoUpdateConfig);
    }
}
