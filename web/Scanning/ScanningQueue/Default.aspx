<%@ Page Title="" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="Scanning_ScanningQueue_Default" EnableViewState="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server">
    <title>Scanning queue | Scanning</title>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <div class="configblock">
        <% if (Servers.Rows.Count > 1) { %>
            <div><% foreach (System.Data.DataRow row in Servers.Rows) { %><a href="?server=<%: HttpUtility.UrlEncode(row["Servername"].ToString()) %>" <% if (row["Servername"].ToString() == Scanserver) { %>class="selected"<% } %>><%: row["Servername"] %></a> <% } %></div>
        <% } %>
        <div class="configbar">Scanning queue of <%: Scanserver %></div>
        <% if (Serverinfo != null) { %><p>Version <%: Serverinfo["Version"] %>, last update <%: Serverinfo["LastStatus"] %></p><% } %>
        <% foreach (var queue in new[] { new { Name = "Windows computers", Rows = Windowsscanning, Scanning = Windowsscanproc, Type = 1 }, new { Name = "IP addresses", Rows = Ipscanp, Scanning = Ipscanproc, Type = 2 } }) { %>
            <h3><%: queue.Name %>: <%: queue.Rows.Rows.Count %> in the queue, <%: queue.Scanning %> being scanned</h3>
            <a href="#" class="btn clearQueue" data-type="<%: queue.Type %>">Clear queue</a>
            <table class="configtable scanningqueue" data-type="<%: queue.Type %>">
                <thead><tr><th>Target</th><th>IP address</th><th>State</th></tr></thead>
                <tbody>
                <% foreach (System.Data.DataRow row in queue.Rows.Rows) { %>
                    <tr><td><%: row["target"] %></td><td><%: row["IPAddress"] %></td><td><%: (int)row["scantype"] > 2 ? "Scanning" : "Waiting" %></td></tr>
                <% } %>
                </tbody>
            </table>
        <% } %>
    </div>
    <script type="text/javascript">
        $(document).on('click', '.clearQueue', function (e) {
            e.preventDefault();
            $.post('<%= LS.General.PathPrefix() %>Scanning/ScanningQueue/ScanningQueueActions.aspx', { action: 'clearQueue', serverName: '<%= HttpUtility.JavaScriptStringEncode(Scanserver) %>', type: $(this).attr('data-type') }, function () {
                location.reload();
            });
        });
    </script>
</asp:Content>
