/*
 * Fills the fields the database page shows. Page_Load checks the Configuration permission, then
 * reads the database server name, size details and asset count.
 */
using LS;
using LS.DAL;
using LS.Models;
using LS.Controllers;
using System;
using Enums = LS.Enums;
using LS.Utility;

public partial class configuration_LinkWithCloudSite_Database : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DatabaseSizeInfo DbSizeInfo;
    public string AssetJournalSize;
    public int AssetCount;
    public string DatabaseName = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Configuration);

        var controller = new DatabaseInfoController();
        DatabaseName = controller.GetDatabaseServerName();
        // DatabaseName receives the server name returned by GetDatabaseServerName.
        DbSizeInfo = controller.GetDatabaseSizeInfo(false);

        var assetRepository = new AssetRepository();
        AssetCount = assetRepository.GetAssetCount();
    }
}
