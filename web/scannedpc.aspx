<%@ Page Language="C#" AutoEventWireup="false" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<%@ import Namespace="LS" %>
<%@ import Namespace="System.Data" %>
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View); %>
<table border="0" cellpadding="0" cellspacing="0" class="sml">
    <%
        DataTable table = DB.ExecuteObject("web50lastscancomp", true, DB.NewDBParameter("@comp", Request["AssetID"]));
    %>
    <tr>
        <td class="tblcell">&nbsp;
            
        </td>
        <td align="left" class="tblcell">
            <b>Scan item</b>
        </td>
        <td align="left" class="tblcell">
            <b>Wait time (days)</b>
        </td>
        <td align="left" class="tblcell">
            <b>Last scanned</b>
        </td>
        <td align="left" class="tblcell">
            <b>Time (min.)</b>
        </td>
    </tr>
    <% foreach (DataRow row in table.Rows) { %>
    <tr>
        <td width="16" align="center" valign="middle">
            <% if (row["Lasttime"].ToString() == "") { %>
            <img src="<%= General.PathPrefix() %>images/nok.png" />
            <% } else { %>
            <img src="<%= General.PathPrefix() %>images/clock.png" />
            <% } %>
        </td>
        <td align="left">
            <%: General.MakeTextok(row["CFGname"]) %>&nbsp;
        </td>
        <td align="right">
            <%: row["Waitdays"] %>&nbsp;
        </td>
        <td align="right">
            <% try { %><%: row["lasttime"] %>&nbsp;
            <% } catch { %>
            &nbsp;
            <% } %>
        </td>
        <td align="right">
            <% try { %><%= Convert.ToDouble(row["Scantime"]).ToString("N2") %>
            <% } catch { %>
            &nbsp;
            <% } %>
        </td>
    </tr>
    <% } %>
</table>
