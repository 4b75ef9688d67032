<%@ Page Language="C#" AutoEventWireup="True" Inherits="Asset_ChromeOs_ChromeOsConfig" Title="" MasterPageFile="~/asset.master" EnableViewState="False" %>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="Server">
    
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="Server">
    <%  
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReports);
        %>
    <table width="100%" border="0" cellpadding="0" cellspacing="1" class="lijntje">
        <tr>
            <td align="left" valign="top">
                <table border="0" cellpadding="1" cellspacing="2">
                    <tr>
                        <td>
                            <span class="small">
                                <img src="<% = General.PathPrefix() %>images/ChromeOs16.png" width="16" height="16" hspace="2" align="absbottom" />
                            </span>
                            <a href="<% = General.PathPrefix() %>Asset/ChromeOs/ChromeOsConfig.aspx?<% =Parameters %>&amp;subdet=ChromeOsEntity&amp;Title=Chrome%20OS" class="<%=General.getSubclass("ChromeOsEntity") %>">Chrome OS</a>
                        </td>
                        <td>
                            <span class="small">
                                <img src="<% = General.PathPrefix() %>images/users.png" width="16" height="16" hspace="2" align="absbottom" />
                            </span>
                            <a href="<% = General.PathPrefix() %>Asset/ChromeOs/ChromeOsConfig.aspx?<% =Parameters %>&amp;subdet=RecentUsers&amp;Title=Recent%20users" class="<%=General.getSubclass("RecentUsers") %>">Recent Users</a>
                        </td>
                        <td>
                            <span class="small">
                                <img src="<% = General.PathPrefix() %>images/tpm.png" width="16" height="16" hspace="2" align="absbottom" />
                            </span>
                            <a href="<% = General.PathPrefix() %>Asset/ChromeOs/ChromeOsConfig.aspx?<% =Parameters %>&amp;subdet=Tpm&amp;Title=Trusted%20platform%20modules" class="<%=General.getSubclass("Tpm") %>">Trusted Platform Modules</a>
                        </td>
                        <td>
                            <span class="small">
                                <img src="<% = General.PathPrefix() %>images/diskpartition.png" width="16" height="16" hspace="2" align="absbottom" />
                            </span>
                            <a href="<% = General.PathPrefix() %>Asset/ChromeOs/ChromeOsConfig.aspx?<% =Parameters %>&amp;subdet=Volumes&amp;Title=Volumes" class="<%=General.getSubclass("Volumes") %>">Volumes</a>
                        </td>
                        <% if (LS.User.Current().IsInRole(LS.Enums.Permission.ChromeOsUptime))
                           {
                        %>
                        <td>
                            <span class="small">
                                <img src="<% = General.PathPrefix() %>images/book.png" width="16" height="16" hspace="2" align="absbottom" />
                            </span>
                            <a href="<% = General.PathPrefix() %>Asset/ChromeOs/ChromeOsConfig.aspx?<% =Parameters %>&amp;subdet=Uptime&amp;Title=Uptime" class="<%=General.getSubclass("Uptime") %>">Uptime</a>
                        </td>
                        <% } %>
                    </tr>
                </table>
            </td>
        </tr>
    </table>

    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom: 1px solid #CCCCCC; white-space: nowrap;">
                <img src="<%=ImagePath %>" alt="" width="16" height="16" hspace="1" align="absbottom" />
                <strong><%=System.Web.HttpUtility.HtmlEncode(SectionName) %></strong>
            </td>
        </tr>
        <% Server.Execute(SectionPath); %>
    </table>
</asp:Content>
