<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Interfaces.aspx.cs" Inherits="Scanning_AssetRadar_Interfaces" EnableViewState="false" %>
<table class="scanServerInterfacesTable<%= SingleServer ? " singleServer" : "" %>">
    <tbody>
    <% foreach (LS.Models.InitialNetworkInterface networkInterface in Interfaces) { %>
        <tr data-interfaceid="<%: networkInterface.InterfaceId %>">
            <td><input type="checkbox" class="enableInterface" <%= networkInterface.Enabled ? "checked=\"checked\"" : "" %> <%= Licence.HasAccessToFeatures() ? "" : "disabled=\"disabled\"" %>/></td>
            <td class="interfaceDescription"><%: networkInterface.Name %></td>
            <td><%: networkInterface.IpStart %> - <%: networkInterface.IpEnd %></td>
        </tr>
    <% } %>
    </tbody>
</table>
