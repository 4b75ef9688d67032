/*
 * Serves one asset group. After the SeeAssetGroups permission check and no-cache headers, it shows
 * the group's name, looked up from the GID request value, and lets CF.GetGroup.Load fill the
 * result, excluded and free-asset tables.
 */
using System;
using LS;
using CF = LS.CF;
using Enums = LS.Enums;
using System.Data;
using System.Net.Mail;
using System.Timers;
using System.Security.Cryptography;

public partial class configuration_Assetgroups_GetGroupCurrent : LS.NoViewStatePage
{

    public DataTable excluded;
    public DataTable freeAssets;
    public DataTable result;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        LS.User.Current().CheckRoleRedirect(Enums.Permission.SeeAssetGroups);


        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // If no group has that ID, the query returns no rows and Rows[0] throws.
        this.grouptitle.InnerText = "Group name: " + DB.ExecuteDataset("SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID=@groupID", DB.NewDBParameter("@groupID", Request["GID"])).Rows[0][0];

        CF.GetGroup.Load(ref this.result, ref this.excluded, ref this.freeAssets);
    }
}
