/*
 * Page whose only load-time work is checking the current user's permission.
 */
using LS;

public partial class Asset_Config_Windows_LocalComputer : NoViewStatePage
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Runs on every request, before the page renders.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PgAsstBrowse);
    }
}
