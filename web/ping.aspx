<%@ Page Language="C#" EnableViewState="false" %>
<%-- Not in the first commit: whether an asset (assetid) answers a ping at its address, as asset.master's online indicator
     and the report pages' ping column read it: {"Status": 1} online, 2 offline, 0 (neutral) where it has no address.
     No table of this build holds an asset's vPro AMT state, so 3 (vPro AMT) isn't answered. --%>
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetsView);
   int assetId; int.TryParse(Request["assetid"], out assetId);
   string address = LS.DB.ExecuteScalar("SELECT IPAddress FROM tblAssets WHERE AssetID = @assetId", LS.DB.NewDBParameter("@assetId", assetId)) as string ?? "";
   int status = 0;
   if (address.Trim() != "")
       try { using (var ping = new System.Net.NetworkInformation.Ping()) status = ping.Send(address.Trim(), 1000).Status == System.Net.NetworkInformation.IPStatus.Success ? 1 : 2; }
       catch (Exception) { status = 2; }   // no answer, or a name that doesn't resolve
   Response.Write("{\"Status\":" + status + "}"); %>
