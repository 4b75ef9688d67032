<%@ Page Language="C#" MasterPageFile="~/asset.master" EnableViewState="false" %>
<%-- Not in the first commit: an asset's event log entries (tblNtlog, as the scan stores them), newest first, inside
     asset.master's "Event log" tab; source= (the summary's event log section links each source) keeps that source's. --%>
<asp:Content ContentPlaceHolderID="assetdetail" runat="server">
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewAssets);
   int assetId; int.TryParse(Request["AssetID"], out assetId);
   string source = Request["source"] ?? "";
   System.Data.DataTable events = LS.DB.ExecuteDataset(@"SELECT tblNtlog.Eventtype, tblNtlog.Eventcode, tblNtlog.TimeGenerated, tblNtlogFile.Logfile,
    tblNtlogSource.Sourcename, tblNtlogUser.Loguser, tblNtlogMessage.Message
FROM tblNtlog LEFT OUTER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
    LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID
    LEFT OUTER JOIN tblNtlogFile ON tblNtlogFile.LogfileID = tblNtlog.Logfileid
    LEFT OUTER JOIN tblNtlogUser ON tblNtlogUser.LoguserID = tblNtlog.Loguserid
WHERE tblNtlog.AssetID = @assetId AND (@source = '' OR tblNtlogSource.Sourcename = @source) ORDER BY tblNtlog.TimeGenerated DESC",
       LS.DB.NewDBParameter("@assetId", assetId), LS.DB.NewDBParameter("@source", source));
   string[] icons = { "space.gif", "everrorsm.png", "evwarningsm.png", "evinformationsm.png", "evsuccesssm.png", "evfailuresm.png" };
   string prefix = LS.General.PathPrefix(); %>
<div style="margin:6px;">
    <strong>Event log<%: source == "" ? "" : ": " + source %></strong>
    <% if (source != "") { %>&nbsp;<a href="<%= prefix %>events.aspx?AssetID=<%= assetId %>">All sources</a><% } %>
</div>
<% if (events.Rows.Count == 0) { %>
<div style="margin:6px;">No event log information scanned</div>
<% } else { %>
<table id="eventstable" border="0" cellpadding="2" cellspacing="0" class="sortable">
    <tr>
        <td class="tblcell sorttable_nosort"></td>
        <td class="tblcell" style="white-space: nowrap">Time</td>
        <td class="tblcell">Log file</td>
        <td class="tblcell">Source</td>
        <td class="tblcell">Event code</td>
        <td class="tblcell">User</td>
        <td class="tblcell" width="100%">Message</td>
    </tr>
    <% int row = 0;
       foreach (System.Data.DataRow ev in events.Rows) {
           int type = LS.Utils.FixDbNull<int>(ev["Eventtype"]); %>
    <tr valign="top" <%= ++row % 2 == 0 ? "class=\"ne\"" : "" %>>
        <td class="stippel"><img src="<%= prefix %>images/<%= type > 0 && type < icons.Length ? icons[type] : icons[0] %>" alt="" width="10" height="10" hspace="2" vspace="2" /></td>
        <td class="lef" style="white-space: nowrap"><%: ev["TimeGenerated"] == DBNull.Value ? "" : ((DateTime)ev["TimeGenerated"]).ToString(LS.User.Current().DateTimeFormat) %></td>
        <td class="lef"><%: ev["Logfile"] %></td>
        <td class="lef"><a href="<%= prefix %>events.aspx?AssetID=<%= assetId %>&amp;source=<%: HttpUtility.UrlEncode(ev["Sourcename"].ToString()) %>"><%: ev["Sourcename"] %></a></td>
        <td class="lef"><%: ev["Eventcode"] %></td>
        <td class="lef"><%: ev["Loguser"] %></td>
        <td class="lef"><%= LS.General.FixMessage(HttpUtility.HtmlEncode(ev["Message"].ToString())) %></td>
    </tr>
    <% } %>
</table>
<% } %>
</asp:Content>
