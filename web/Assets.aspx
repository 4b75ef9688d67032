<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeBehind="Assets.2.aspx.cs" Inherits="Assets" EnableViewState="false" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <table id="assetlist" class="sortable" width="100%" border="0" cellpadding="3" cellspacing="0">
        <tr class="tableHeader"><td>Asset</td><td>Type</td><td>Domain</td><td>IP address</td><td>OS</td><td>Manufacturer</td><td>Model</td><td>State</td><td>Last seen</td></tr>
        <% foreach (System.Data.DataRow asset in ViewModel.Assets.Rows) { %>
        <tr>
            <td><a class="popup" rel="<%= asset["AssetID"] %>" href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%= asset["AssetID"] %>"><%: asset["AssetName"] %></a></td>
            <td><img src="<%= LS.General.PathPrefix() %>images/<%: asset["AssetTypeIcon10"] %>" alt="" width="10" height="10" /> <%: asset["AssetTypename"] %></td>
            <td><%: asset["Domain"] %></td>
            <td><%: asset["IPAddress"] %></td>
            <td><%: asset["OSname"] %></td>
            <td><%: asset["Manufacturer"] %></td>
            <td><%: asset["Model"] %></td>
            <td><%: asset["Statename"] %></td>
            <td><%: asset["Lastseen"] == System.DBNull.Value ? "" : ((System.DateTime)asset["Lastseen"]).ToString(LS.User.Current().DateTimeFormat) %></td>
        </tr>
        <% } %>
    </table>
</asp:Content>
