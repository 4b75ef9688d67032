<%@ Page Language="C#" AutoEventWireup="false" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<%@ import Namespace="LS" %>
<%-- The asset's name and description, on the title line of a page that executes it with the asset's address (configrep.aspx). --%>
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
   System.Data.DataTable asset = DB.ExecuteDataset("SELECT AssetName, Description FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", Request["AssetID"]));
   if (asset.Rows.Count > 0) { %><%: asset.Rows[0]["AssetName"] %><% if (asset.Rows[0]["Description"].ToString() != "") { %> - <%: asset.Rows[0]["Description"] %><% } } %>
