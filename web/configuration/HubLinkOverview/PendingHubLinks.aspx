<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PendingHubLinks.aspx.cs" Inherits="configuration_HubLinkOverview_PendingHubLinks" EnableViewState="false" %>
<div class="configbar">Pending hub links</div>
<table class="configtable" id="pendinghublinkstable">
    <thead><tr><th>Hub</th><th>Address</th><th>Requested</th><th></th><th></th></tr></thead>
    <tbody>
    <% foreach (var link in PendingHubLinks) { %>
        <tr id="<%: link.HubLinkId %>">
            <td><%: link.HubName %></td><td><%: link.HubAddress %></td><td><%: link.Requested.ToString(LS.User.Current().DateTimeFormat) %></td>
            <td><a href="#" class="hublinkaction" data-action="approvehublink" data-id="<%: link.HubLinkId %>">Approve</a></td>
            <td><a href="#" class="hublinkaction" data-action="removehublink" data-id="<%: link.HubLinkId %>">Reject</a></td>
        </tr>
    <% } %>
    </tbody>
</table>
