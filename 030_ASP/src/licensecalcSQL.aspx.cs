/*
 * Checks the SQL report permission, then fills three public tables for the page from the database
 * and sets the browser title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class licensecalsSQL : LS.NoViewStatePage
{
    public System.Data.DataTable dscomputers;
    public System.Data.DataTable licenseTypes;
    public System.Data.DataTable missingLicenses;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewSQLReport);

        
        
        // Computer rows and missing-license rows come from named database objects.
        dscomputers = LS.DB.ExecuteObject("web50SQLlicenses");

        // License types are returned in ascending LicenseType order.
        licenseTypes = LS.DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tsysSqlLicenseTypes ORDER BY LicenseType ASC");

        missingLicenses = LS.DB.ExecuteObject("web50SQLLicensesMissing");

        Page.Header.Title = "SQL Server license compliance | Software";
    }
}
