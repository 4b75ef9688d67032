/*
 * Handles the asset radar actions request: it runs two checks on the current user first, then
 * hands the work to AssetRadarActions.Load.
 */
using System;

public partial class Scanning_AssetRadar_AssetRadarActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.scanning);

        LS.CF.AssetRadarActions.Load();
    }
}
