<%@ Page Language="C#" AutoEventWireup="false" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<%@ import Namespace="LS" %>
<%-- The title block of a computer's report (configrep.aspx): what the asset header shows of the asset, a row each. --%>
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
   System.Data.DataTable asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetName AS Name, tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, tblAssets.IPAddress AS [IP address],
    tblAssets.Mac AS MAC, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber AS [Serial number], tblAssets.Lastseen AS [Last seen]
FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE tblAssets.AssetID = @assetId", DB.NewDBParameter("@assetId", Request["AssetID"]));
   if (asset.Rows.Count > 0) { %>
<table width="100%" border="0" cellpadding="2" cellspacing="0" style="border-top: 1px solid #CCCCCC;">
    <% int counter = 0;
       foreach (System.Data.DataColumn column in asset.Columns)
       {
           if (asset.Rows[0][column].ToString() == "") continue;
           counter++; %>
    <tr <% if (counter % 2 == 0) { %>class="ne"<% } %>>
        <td align="right" valign="top" class="stippel" style="white-space: nowrap"><b><%: column.Caption %>:&nbsp;</b></td>
        <td valign="top" class="stippel" width="100%"><%: asset.Rows[0][column] %></td>
    </tr>
    <% } %>
</table>
<% } %>
