<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_Aws_ConfigDataTableRowView" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<tr>
    <td width="50%" valign="middle" class="compmenu" style="border-bottom: 1px solid #CCCCCC; white-space: nowrap;">
        <img src="<%= imagePath %>" alt="" width="16" height="16" hspace="1" align="absbottom" />
        <strong><%: LS.Strings.CamelCaseSplit(title) %></strong>
    </td>
</tr>
<% if (dataTable.Rows.Count == 0) { %>
<tr>
    <td><br />&nbsp;No information found<br /><br /></td>
</tr>
<% } else { %>
<tr>
    <td>
        <table width="100%" border="0" cellpadding="2" cellspacing="0">
            <% int row = 1;
               foreach (DataColumn column in dataTable.Columns) {
                   object value = dataTable.Rows[0][column];
                   if (value == DBNull.Value || value.ToString() == "") continue; %>
            <tr <% if (row++ % 2 == 0) { %>class="ne"<% } %>>
                <td align="right" valign="top" class="stippel" style="white-space: nowrap; padding-left: 24px;"><b><%: LS.Strings.CamelCaseSplit(column.ColumnName) %>:&nbsp;</b></td>
                <td valign="top" class="stippel" style="white-space: nowrap" width="100%"><%: value %></td>
            </tr>
            <% } %>
        </table>
    </td>
</tr>
<% } %>
