/*
 * Each page load first checks the Scanning permission. It then lets
 * ScanningServerActions.LoadOptions fill or replace the three tables passed by reference.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using LS.Enums;


using LS;

public partial class Scanning_ScanningMethods_ShowOptions : NoViewStatePage {
    
    /// <summary>
    /// Starting as empty tables rather than null means each table has a value even if LoadOptions
    /// assigns nothing.
    /// </summary>
    public DataTable OptionInformations = new DataTable();
    public DataTable SiteInformation = new DataTable();
    public DataTable ExtraInformation = new DataTable();


    protected void Page_Load(object sender, EventArgs e) {
        // Placed first so the permission check comes before any option data is loaded.
        LS.User.Current().CheckRoleRedirect(Permission.Scanning);
        LS.CF.ScanningServerActions.LoadOptions(sender, e, ref OptionInformations, ref SiteInformation, ref ExtraInformation);
    }
}
