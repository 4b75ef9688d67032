<%@ Page Language="C#" AutoEventWireup="false" EnableViewState="false" %>
<%-- The data dictionary that the database documentation page (~/Report/DatabaseDocumentation.aspx) shows: the database's tables. --%>
<table class="configtable" id="datadictionary">
    <thead><tr><th>Table</th></tr></thead>
    <tbody>
    <% foreach (System.Data.DataRow table in LS.DB.ExecuteDataset("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE IN ('TABLE', 'BASE TABLE') ORDER BY TABLE_NAME").Rows) { %>
        <tr><td><%: table["TABLE_NAME"] %></td></tr>
    <% } %>
    </tbody>
</table>
