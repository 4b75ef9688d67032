<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScanserversV2.aspx.cs" Inherits="configuration_LinkWithCloudSite_Scanservers" EnableViewState="false" %>
<script type="text/javascript">
    $('.scanserversshown').text('<%= Amount == 0 ? 0 : Page * Top + 1 %> - <%= Math.Min((Page + 1) * Top, Amount) %> of <%= Amount %> scan servers');
    $('.prevtargetpage').toggleClass('notshown', <%= Page == 0 ? "true" : "false" %>).removeAttr('disabled');
    $('.nexttargettpage').toggleClass('notshown', <%= (Page + 1) * Top >= Amount ? "true" : "false" %>).removeAttr('disabled');
</script>
<% if (MinVersion != "") { %><p>Lowest scan server version that Cloud syncs with: <%: MinVersion %></p><% } %>
<table class="configtable" id="tblscanservers">
    <thead>
        <tr>
            <th>Scan server</th>
            <th>Version</th>
            <th>Last polled</th>
        </tr>
    </thead>
    <tbody>
        <% foreach (var server in ScanServers.Where(s => s != null)) { %>
        <tr>
            <td>
                <img alt="" src="<%= LS.General.PathPrefix() %>images/<%= server.IsCloudSyncingServer ? "server_sync.png" : "server.png" %>" width="16" height="16" />
                <%: server.ServerName %>
            </td>
            <td><%: server.Version %></td>
            <td><%: server.ServiceLastPolled == null ? "" : Math.Round((DbDateTime - server.ServiceLastPolled.Value).TotalMinutes) + " minutes ago" %></td>
        </tr>
        <% } %>
    </tbody>
</table>
