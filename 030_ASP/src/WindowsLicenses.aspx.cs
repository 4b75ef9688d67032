/*
 * Checks the current user's license-management permission before loading the Windows license table
 * into a public field that the page can read.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Software_licenses_WindowsLicenses : LS.NoViewStatePage
{

    public System.Data.DataTable Tbloslicenses;

    protected void Page_Load(object sender, EventArgs e)
    {

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.LicenseManagement);

        LS.CF.LicenseTracking.LoadWindowsLicences(ref Tbloslicenses);
    }
}
