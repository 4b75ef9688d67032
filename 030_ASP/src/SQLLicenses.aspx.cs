using System;
using System.Web.SessionState;
using LS;

/// <summary>
/// Code-behind of the SQL Server license list (the precompiled page's base class); the markup lists
/// TblSQLLicenses by Name and LicenseID.
/// </summary>
public class Software_licenses_SQLLicenses : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    public System.Data.DataTable TblSQLLicenses;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.LicenseManagement);
        LS.CF.LicenseTracking.LoadSqlLicences(ref TblSQLLicenses);
    }
}
