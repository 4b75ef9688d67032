<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_HelpdeskSetup_Default" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%-- Written: the page's markup is not in the first commit. It shows what the code-behind loads; HelpdeskSetupActions.aspx draws and saves the forms. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>General settings | Configuration</title>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="cbar">General settings</div>
    <table id="hdsetup">
        <% foreach (DataColumn column in DsSetup.Table.Columns) { %>
            <tr><td><label for="<%: column.ColumnName %>"><%: column.ColumnName %></label></td>
                <td><% if (column.DataType == typeof(bool)) { %><input type="checkbox" id="<%: column.ColumnName %>" <%= ConvertChecked(DsSetup[column].ToString()) %>/><% } else { %><input type="text" id="<%: column.ColumnName %>" value="<%: DsSetup[column] %>"/><% } %></td></tr>
        <% } %>
    </table>
    <div class="cbar">Automatic assignment exclusions</div>
    <ul id="exclusions">
        <% foreach (DataRow row in DsAgentExclusions.Rows) { %><li data-type="1" data-id="<%: row["agentid"] %>"><%: row["name"] %></li><% } %>
        <% foreach (DataRow row in DsOtherExclusions.Rows) { %><li data-type="<%: row["type"] %>" data-id="<%: row["typeid"] %>"><%: row["name"] %></li><% } %>
    </ul>
    <div class="cbar">Priorities</div>
    <ul id="priorities"><% foreach (DataRow row in DsPriorities.Rows) { %><li style="color: <%: row["color"] %>"><%: row["name"] %></li><% } %></ul>
    <div class="cbar">Ticket types</div>
    <ul id="tickettypes"><% foreach (DataRow row in DsTicketTypes.Rows) { %><li style="color: <%: row["color"] %>"><%: row["typename"] %></li><% } %></ul>
    <div class="cbar">Event types</div>
    <ul id="eventtypes"><% foreach (LS.Models.Helpdesk.EventType type in DicEventTypes.Values) { %><li data-id="<%: type.EventTypeID %>" style="color: <%: type.Color %>"><%: type.Name %></li><% } %></ul>
    <div class="cbar">Relations shown to users</div>
    <ul id="shownrelations"><% foreach (DataRow row in DsShownClientRelations.Rows) { %><li data-id="<%: row["RelationTypeID"] %>"><%: row["Name"] %></li><% } %></ul>
    <div class="cbar">SLAs</div>
    <ul id="slas"><% foreach (DataRow row in DsSLAs.Rows) { %><li data-id="<%: row["slaid"] %>"><%: row["name"] %></li><% } %></ul>
</asp:Content>
