<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DashBoard.aspx.cs" Inherits="DashBoard" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Alert_readonly);
%>
<div class="dragbox-content">
    <div class="editpanel" style="display: none">
        <form>
        </form>
        <form id="WidgetForm" runat="server" target="frmwidget">
        Page:
        <asp:DropDownList ID="SelectPage" runat="server" DataTextField="pagename" DataValueField="pageid" />
        <br />
        <br class="clear" />
        <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" EnableViewState="false" />
        </form>
    </div>
    <table border="0" cellpadding="0" cellspacing="0" width="100%">
        <%
            bool firstGroup = true;
            string currentPriority = "0";
            foreach (System.Data.DataRow report in dsreports.Rows)
            {
                if (currentPriority != report["priority"].ToString())
                {
                    currentPriority = report["priority"].ToString();
        %>
        <tr>
            <td colspan="6">
                <table border="0" cellspacing="0" cellpadding="0" width="100%">
                    <% if (!firstGroup) { %>
                    <tr>
                        <td>
                            <img src="<%= LS.General.PathPrefix() %>images/space.gif" width="5" height="14" />
                        </td>
                    </tr>
                    <% }
                       firstGroup = false; %>
                    <tr class="lef">
                        <td>
                            <table width="100%" border="0" cellpadding="1" cellspacing="0">
                                <tr>
                                    <td>
                                        <table width="100%" border="0" cellspacing="0" cellpadding="0">
                                            <tr>
                                                <td class="lijntje">
                                                    <span class="grr">
                                                        <%
                                                            switch (Convert.ToInt32(report["priority"]))
                                                            {
                                                                case 1:
                                                                    Response.Write("High priority");
                                                                    break;
                                                                case 2:
                                                                    Response.Write("Important");
                                                                    break;
                                                                case 3:
                                                                    Response.Write("Informational");
                                                                    break;
                                                            }
                                                        %>
                                                    </span>
                                                </td>
                                            </tr>
                                        </table>
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <%
                }
        %>
        <tr id="rep_<%: report["HomepageQuery"].ToString() %>">
            <%
                int total = 0;
                bool hasError = false;
                try
                {
                    total = (int)report["Total"];
                    if (total == -1)
                    {
                        hasError = true;
                    }
                }
                catch
                {
                    hasError = true;
                }
                string reportLink = LS.General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(report["HomepageQuery"].ToString()) + "&amp;title=" + HttpUtility.UrlEncode(report["HomepageTitle"].ToString());

                if (!hasError)
                {
                    if ((bool)report["showcolor"])
                    {
                        if (total == 0)
                        {
            %>
            <td width="10">
                <img src="<%= LS.General.PathPrefix() %>images/ok.png" width="10" height="10" hspace="4" align="absbottom" />
            </td>
            <td>
                <a class="disabled" href="<%= reportLink %>">
                    <%: report["HomepageTitle"] %>
                </a><span class="lg">(0)</span>
            </td>
            <%
                        }
                        else
                        {
            %>
            <td width="10">
                <img src="<%= LS.General.PathPrefix() %>images/nok.png" width="10" height="10" hspace="4"
                    align="absbottom" />
            </td>
            <td>
                <a href="<%= reportLink %>"
                    class="errorr">
                    <%: report["HomepageTitle"] %></a> <span class="lg">(<%= total %>)</span>
            </td>
            <%
                        }
                    }
                    else
                    {
            %>
            <td width="10">
                <img src="<%= LS.General.PathPrefix() %>images/button.gif" width="10" height="10" align="absbottom"
                    hspace="4" />
            </td>
            <td>
                <% if (total == 0) { %>
                <a class="disabled" href="<%= reportLink %>">
                    <%: report["HomepageTitle"] %></a> <span class="lg">(<%= total %>)</span>
                <% } else { %>
                <a href="<%= reportLink %>">
                    <%: report["HomepageTitle"] %></a> <span class="lg">(<%= total %>)</span>
                <% } %>
            </td>
            <%
                    }
                }
                else
                {
            %>
            <td width="10">
                <img src="<%= LS.General.PathPrefix() %>images/nok.png" width="10" height="10" align="absbottom"
                    hspace="4" />
            </td>
            <td>
                <a class="errorr disabled" href="<%= reportLink %>">
                    ##ERROR: Cannot open report
                    <%: report["Homepagetitle"] %></a> <span class="lg"></span>
            </td>
            <%
                }
            %>
        </tr>
        <%
            }
        %>
    </table>
    <% if (LS.User.Current().IsInRole(LS.Enums.Permission.Reports_config)) { %><div style="float: right">
          <a href="<%= LS.General.PathPrefix() %>configuration/Reports/" class="sml">config</a></div>
    <% } %>
</div>
<style type="text/css">
    a.disabled
    {
        color: grey;
    }
    
    a.errorr
    {
        color: red;
    }
    a.errorr:hover
    {
        color: red;
    }
</style>
<script type="text/javascript">
    $('#WTitle<%= TabControlID %>', window.top.document).text(" Alert Report: <%: SelectPage.SelectedItem.ToString() %>");
</script>
<% if (AlertReportRefresh != -1) { %><%= AutoRefresh(AlertReportRefresh * 60) %>
<% } %>
