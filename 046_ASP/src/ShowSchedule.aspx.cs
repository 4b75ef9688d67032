/*
 * Each page load checks the Scanning permission, then lets ScanningServerActions.LoadSchedule set
 * the schedule row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;

using System.Data;
using LS.Enums;

public partial class Scanning_ScanningMethods_ShowSchedule : NoViewStatePage {

    /// <summary>
    /// This field has no initializer, so it stays null unless LoadSchedule assigns a row.
    /// </summary>
    public DataRow SchedInformation;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Scanning);
        LS.CF.ScanningServerActions.LoadSchedule(sender, e, ref SchedInformation);
    }
}
