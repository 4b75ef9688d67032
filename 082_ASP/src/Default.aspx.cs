/*
 * Configuration page load: after the UpdateConfiguration permission check, it loads every asset
 * type row and a cloud-configuration flag into public fields the page can read.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;
using LS.DAL;
using LS.Controllers;

public class Configuration_AssetMapping_Default  : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	public int[] Lockeditems = {-1, 57, 53, 16, 0, 5, 15, 11, 3, 4, 18, 22, 13, 1, 12, 10, 52, 38, 208, 66, 69,
	                            70,71, 72, 73, 74, 76, 78};
    public DataTable TsysAssetTypes;
    public bool HasCloudConfiguration;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.UpdateConfiguration);


        // Selects all columns of tsysAssetTypes, ordered by assettypename, so any consumer sees
        // the types alphabetically.
        TsysAssetTypes = DB.ExecuteDataset("SELECT * FROM tsysAssetTypes order by assettypename");
        // The controller gets a new repository on every load, so the flag is read fresh for each
        // request.
        HasCloudConfiguration = (new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration());
    }
}
