<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OidTargets.aspx.cs" Inherits="configuration_CustomOidScanning_Targets" EnableViewState="false" %>
<table id="snmpoidtbl" data-count="<%= ViewModel.Targets.Count %>" data-page="0">
    <thead>
        <tr>
            <th><input type="checkbox" id="chkallsnmptargets"/></th>
            <th>Type</th><th>Target</th><th>Manufacturer</th><th>Model</th><th>Enabled</th><th>Delete on rescan</th><th>Description</th><th>Mapped OIDs</th>
        </tr>
    </thead>
    <tbody>
    <% foreach (var target in ViewModel.Targets) { %>
        <tr data-tid="<%= target.TargetID %>">
            <td><input type="checkbox" class="targetchk" value="<%= target.TargetID %>"/></td>
            <td><a href="<%= LS.General.PathPrefix() %>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=EditTarget&amp;tid=<%= target.TargetID %>" class="edittarget"><%= HttpUtility.HtmlEncode(target.TargetTypeName) %></a></td>
            <td class="targettarget"><%= HttpUtility.HtmlEncode(target.TargetName) %></td>
            <td class="targetmanufacturer"><%= HttpUtility.HtmlEncode(target.Manufacturer) %></td>
            <td class="targetmodel"><%= HttpUtility.HtmlEncode(target.Model) %></td>
            <td><input type="checkbox" class="targetenabled" data-tid="<%= target.TargetID %>" <%= target.Enabled ? "checked=\"checked\"" : "" %>/></td>
            <td><input type="checkbox" class="targetdeleteonrescan" data-tid="<%= target.TargetID %>" <%= target.DeleteOnRescan ? "checked=\"checked\"" : "" %>/></td>
            <td class="targetdescription"><%= HttpUtility.HtmlEncode(target.Description) %></td>
            <td class="targetmappedoids"><% foreach (var key in target.OidKeys) { %><div><%= HttpUtility.HtmlEncode(key.Label) %>: <%= HttpUtility.HtmlEncode(key.Key) %></div><% } %></td>
        </tr>
    <% } %>
    </tbody>
</table>
