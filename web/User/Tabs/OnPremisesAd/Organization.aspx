<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Organization.aspx.cs" Inherits="User_Tabs_OnPremisesAd_Organization" EnableViewState="false" %>

<div data-parent-id="<%: 1 %>" data-id="<%: (int)LS.Enums.OnPremisesAdUserDataType.Organization %>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%= LS.General.PathPrefix() %>images/<%: LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(LS.Enums.OnPremisesAdUserDataType.Organization) %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Active Directory Organization Information
        <span id="lastuserscan" class="lastuserscan">
            <% if (AdUser != null && AdUser.LastChanged.HasValue) { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%: AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
            <% } %>
        </span>
    </div>
    <% if (Organization != null) { %>
        <div class="inline-block">
            <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">   
                <% if (!string.IsNullOrEmpty(Organization.Company)) { %>
                    <tr>
                        <td width="90" align="right" valign="top"><strong>Company:</strong>&nbsp;</td>
                        <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                            <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50findbycompany&amp;title=Users in company <%= HttpUtility.UrlEncode(Organization.Company) %>&amp;@company=<%= HttpUtility.UrlEncode(Organization.Company) %>"> <%: Organization.Company %></a>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.Division)) { %>
                    <tr>
                        <td width="90" align="right" valign="top"><strong>Division:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: Organization.Division %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.Department)) { %>
                    <tr>
                        <td width="90" align="right" valign="top"><strong>Department:</strong>&nbsp;</td>
                        <td align="left" class="stippel" style="white-space: wrap; max-width:300px">
                            <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50findbycompanyanddepartment&amp;title=Users in <%= HttpUtility.UrlEncode(Organization.Company) %> <%= HttpUtility.UrlEncode(Organization.Department) %>&amp;@company=<%= HttpUtility.UrlEncode(Organization.Company) %>&amp;@department=<%= HttpUtility.UrlEncode(Organization.Department) %>"><%: Organization.Department %></a>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.Office)) { %>
                    <tr>
                        <td width="90" align="right" valign="top"><strong>Office:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: Organization.Office %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.Title)) { %>
                    <tr>
                        <td width="90" align="right" valign="top"><strong>Title:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: Organization.Title %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.EmployeeId)) { %>
                    <tr>
                        <td width="90" align="right" valign="top" style="white-space: nowrap;"><strong>Employee ID:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: Organization.EmployeeId %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.EmployeeNumber)) { %>
                    <tr>
                        <td width="90" align="right" valign="top" style="white-space: nowrap;"><strong>Employee number:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: Organization.EmployeeNumber %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.EmployeeType)) { %>
                    <tr>
                        <td width="90" align="right" valign="top" style="white-space: nowrap;"><strong>Employee type:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: Organization.EmployeeType %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(Organization.ManagerUserdomain) && !string.IsNullOrEmpty(Organization.ManagerUsername)) { %>
                    <tr>
                        <td align="right" valign="top" style="white-space: nowrap;"><strong>Direct manager:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <% if (Organization.ManagerUserdomain != ".." || Organization.ManagerUsername != "Unauthenticated") { %>
                                <a class="popup userpopup" rel="u||<%: HttpUtility.UrlEncode(Organization.ManagerUserdomain) %>||<%: HttpUtility.UrlEncode(Organization.ManagerUsername) %>" href="<%= LS.General.PathPrefix() %>user.aspx?username=<%= HttpUtility.UrlEncode(Organization.ManagerUsername) %>&amp;userdomain=<%= HttpUtility.UrlEncode(Organization.ManagerUserdomain) %>">
                                    <%: string.IsNullOrEmpty(Organization.ManagerDisplayname) ? Organization.ManagerUserdomain + "\\" + Organization.ManagerUsername : Organization.ManagerDisplayname %>
                                </a>
                            <% } else { %>
                                <span>Built-in Admin</span>;
                            <% } %>
                        </td>
                    </tr>
                <% } %>
            </table>
        </div>
        <% Server.Execute(LS.General.PathPrefix() + "User/Tabs/SubPages/Subordinates.aspx?userdomain=" + HttpUtility.UrlEncode(Request["userdomain"]) + "&username=" + HttpUtility.UrlEncode(Request["username"])); %>
    <% } %>
    <br />
</div>
