/*
 * Checks that the user may access the website, then loads an asset's name, description and
 * 48-pixel type icon into assetdata when an AssetID is given and new is not "1". Otherwise
 * assetdata stays an empty table.
 */
using System;
using System.Data;
using LS;
using LS.Enums;

public partial class Maps : LS.NoViewStatePage
{
    #region Fields

    public DataTable assetdata = new DataTable();

    public string description = string.Empty;

    #endregion

    #region Methods

    /// <summary>
    /// The page load.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.AccessWebsite);

        if (!string.IsNullOrEmpty(Request["AssetID"]) && Request["new"] != "1")
        {
            // The id goes in as a query parameter rather than being joined into the SQL text.
            assetdata = DB.ExecuteDataset("SELECT tblAssets.AssetName, tblAssets.Description, tsysAssetTypes.AssetTypeIcon48 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE (tblAssets.AssetID = @id)", true, DB.NewDBParameter("@id", Request["assetid"]));
        }
    }

#endregion
}
