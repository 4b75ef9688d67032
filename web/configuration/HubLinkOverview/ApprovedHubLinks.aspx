<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApprovedHubLinks.aspx.cs" Inherits="configuration_HubLinkOverview_ApprovedHubLinks" EnableViewState="false" %>
<div class="configbar">Approved hub links</div>
<table class="configtable" id="approvedhublinkstable">
    <thead><tr><th>Hub</th><th>Address</th><th>Requested</th><th></th></tr></thead>
    <tbody>
    <% foreach (var link in ApprovedHubLinks) { %>
        <tr id="<%: link.HubLinkId %>">
            <td><%: link.HubName %></td><td><%: link.HubAddress %></td><td><%: link.Requested.ToString(LS.User.Current().DateTimeFormat) %></td>
            <td><a href="#" class="hublinkaction" data-action="removehublink" data-id="<%: link.HubLinkId %>">Remove</a></td>
        </tr>
    <% } %>
    </tbody>
</table>
