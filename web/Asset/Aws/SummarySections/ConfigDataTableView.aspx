<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_Aws_ConfigDataTableView" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<% if (!Licence.HasAccessToFeatures()) { %>
    <tr>
        <td><% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.FeatureErrorType.WarningLicenseAmazon); %></td>
    </tr>
<% } else if (dataTable.Rows.Count == 0) { %>
    <tr>
        <td><br />&nbsp;No information found<br /><br /></td>
    </tr>
<% } else { %>
    <tr>
        <td>
            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                <tr>
                    <td class="tblcellleft">&nbsp;</td>
                    <% foreach (DataColumn column in dataTable.Columns) { %>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b><%: column.Caption != column.ColumnName ? column.Caption : LS.Strings.CamelCaseSplit(column.ColumnName) %></b></th>
                    <% } %>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% for (int row = 0; row < dataTable.Rows.Count; row++) { %>
                <tr <% if (row % 2 == 1) { %>class="ne"<% } %>>
                    <td width="20" align="center" class="stippel"><img src="<%= imagePath %>" alt="" width="16" height="16" /></td>
                    <% foreach (DataColumn column in dataTable.Columns) {
                           string name = column.ColumnName.ToLowerInvariant();
                           object value = dataTable.Rows[row][column]; %>
                    <td align="left" valign="top" class="stippel" style="white-space: nowrap;"<% if (hoverColumns.Contains(name)) { %> title="<%: value %>"<% } %>>
                        <% if (urlColumns.Contains(name)) { %><a class="popup" rel="<%: urlDetails[row] %>" href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%: urlDetails[row] %>"><%: value %></a><% }
                           else if (memoryColumns.Contains(name) && value != DBNull.Value) { %><%: LS.General.ConvertSizeToHumanReadableFormat(value.ToString(), true) %><% }
                           else { %><%: value %><% } %>
                    </td>
                    <% } %>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% } %>
            </table>
        </td>
    </tr>
<% } %>
