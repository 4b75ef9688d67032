/*
 * Creates three empty DataTables and passes them by reference to LoadOptions during page load,
 * after a role check.
 */
using System;
using System.Data;

public partial class Scanning_ScanningMethods_ShowOptions : LS.NoViewStatePage
{
    public DataTable OptionInformations = new DataTable();
    public DataTable SiteInformation = new DataTable();
    public DataTable ExtraInformation = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first, so the Advanced permission check happens before LoadOptions is called.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Advanced);
        LS.CF.ScanningServerActions.LoadOptions(sender, e, ref OptionInformations, ref SiteInformation, ref ExtraInformation);
    }
}
