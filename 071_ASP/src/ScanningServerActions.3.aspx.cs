/*
 * Code-behind for a schedule page: each load first checks that the current user has write access,
 * then has a shared loader fill one public data row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using LS;
using LS.DataObjects;
using LS.Enums;
using LS.Models;

public partial class Scanning_ScanningMethods_ShowSchedule : LS.NoViewStatePage {

    public DataRow SchedInformation;

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e) {
        // Runs first, so the role check happens before any schedule data is loaded.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.WriteAccess);
        // The row starts null and is set only through the ref argument; sender and event args are
        // passed on unchanged.
        LS.CF.ScanningServerActions.LoadSchedule(sender, e, ref SchedInformation);
    }
    #endregion

}
