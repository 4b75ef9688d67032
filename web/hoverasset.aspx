<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="hoverasset.cs" Inherits="hoverasset" EnableViewState="false" %>
<% if (ViewModel.Title != "") { %>
<div id="hvr">
    <table border="0" cellspacing="0" cellpadding="2">
        <tr>
            <td colspan="2" class="mhead"><img src="<%= LS.General.PathPrefix() %><%: ViewModel.Icon %>" width="16" height="16" align="absbottom" />
                <a href="<%= LS.General.PathPrefix() %><%: ViewModel.Link %>"><%: ViewModel.Title %></a></td>
        </tr>
        <% foreach (var row in ViewModel.Rows) { %>
        <tr>
            <td align="right" valign="top"><strong><%: row.Key %>:</strong>&nbsp;</td>
            <td><%: row.Value %></td>
        </tr>
        <% } %>
    </table>
</div>
<% } %>
