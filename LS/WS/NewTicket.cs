using System;
using System.Data;
using System.Web;

namespace LS.WS
{
    /// <summary>
    /// Loads the new ticket page (helpdesk/NewTicket.aspx?tid=, a new-ticket tab's key of -5 or less): the asset (aid)
    /// and user (uid) it is opened for, and the helpdesk settings the form follows. Opening the tab that "New ticket"
    /// leads to makes the next one lead to a new tab.
    /// </summary>
    public static class NewTicket
    {
        public static void Load(ref DateTime deadline, ref DataTable assetrelations, ref DataTable templates, ref DataTable asset, ref bool selectunrelated,
            ref bool rendercustomheader, ref DataTable foruser)
        {
            HttpContext context = HttpContext.Current;
            User user = User.Current();
            int tab, assetId, userId;
            if (int.TryParse(context.Request["tid"], out tab) && tab <= -5 && user.SessionObjects.ContainsKey("newticket") && (int)user.SessionObjects["newticket"] == tab)
                user.SessionObjects["newticket"] = tab - 1;
            int.TryParse(context.Request["aid"], out assetId);
            int.TryParse(context.Request["uid"], out userId);
            deadline = DateTime.Now.AddDays(1);
            asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tsysAssetTypes.AssetTypeIcon10 FROM tblAssets
                LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
            assetrelations = DB.ExecuteDataset("SELECT ParentAssetID, ChildAssetID FROM tblAssetRelations WHERE ChildAssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
            foruser = DB.ExecuteDataset("SELECT userid, username, userdomain, name FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", userId));
            templates = new DataTable();
            selectunrelated = (bool)((DataTable)context.Application["hdsetup"]).Rows[0]["selectunrelated"];
            rendercustomheader = false;
        }
    }
}
