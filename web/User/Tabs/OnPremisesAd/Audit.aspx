<%@ Page Language="C#" Inherits="User_Tabs_OnPremisesAd_Audit"%>

<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>

<div data-parent-id="<%=(int)OnPremisesAdCategories.UserData %>" data-id="<%=(int)OnPremisesAdUserDataType.Audit %>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=LS.General.PathPrefix() %>images/<%: LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(OnPremisesAdUserDataType.Audit) %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Active Directory Audit Information
        <span id="lastuserscan" class="lastuserscan">
            <% if (AdUser != null && AdUser.LastChanged != null) { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%=AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
            <% } %>
        </span>
    </div>
    <% if (Audit != null) {  %>
        <div class="inline-block">
            <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">
                <tr>
                    <td width="95" align="right" valign="top"><strong>State:</strong>&nbsp;</td>
                    <td align="left" class="stippel">
                        <a href="<%=LS.General.PathPrefix() %>Report/report.aspx?det=web50UsersDisabledEnabledInAd&title=<%:(Audit.IsEnabled ? "Enabled" : "Disabled")%>%20in%20AD&@enabled=<%:(Audit.IsEnabled ? "1" : "0")%>"><%:(Audit.IsEnabled ? "Enabled" : "Disabled")%> in AD</a>
                    </td>
                </tr>
                <% if (Audit.ExpirationDate != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Expiration date:</strong>&nbsp;</td>
                        <td align="left" class="stippel" <% if (Audit.ExpirationDate < DateTime.Now) { %>style="color: #ff0000;"<% } %>><%: Audit.ExpirationDate.Value.ToString(LS.User.Current().DateTimeFormat) %> (GMT)</td>
                    </tr>
                <% } %>
                <% if (Audit.LockoutDate != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Lockout date:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.LockoutDate.Value.ToString(LS.User.Current().DateTimeFormat) %> (GMT)</td>
                    </tr>
                <% } %>
                <% if (Audit.LastLogon != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Last logon:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.LastLogon.Value.ToString(LS.User.Current().DateTimeFormat) %> (GMT)</td>
                    </tr>
                <% } %>
                <% if (Audit.PasswordLastSet != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Password last set:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.PasswordLastSet.Value.ToString(LS.User.Current().DateTimeFormat) %> (GMT)</td>
                    </tr>
                <% } %>
                <% if (Audit.PasswordRequired != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top"><strong>Password required:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.PasswordRequired.Value ? "yes" : "no" %></td>
                    </tr>
                <% } %>
                <% if (Audit.PasswordNeverExpires != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Password never expires:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.PasswordNeverExpires.Value ? "yes" : "no" %></td>
                    </tr>
                <% } %>
                <% if ((Audit.PasswordNeverExpires == null || !Audit.PasswordNeverExpires.Value) && Audit.PasswordExpirationDate != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Password expiration date:</strong>&nbsp;</td>
                        <td align="left" class="stippel" <% if (Audit.PasswordExpirationDate < DateTime.Now) { %>style="color: #ff0000;"<% } %>><%: Audit.PasswordExpirationDate.Value.ToString(LS.User.Current().DateTimeFormat) %> (GMT)</td>
                    </tr>
                <% } %>
                <% if (Audit.UserCannotChangePassword != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>User can change password:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.UserCannotChangePassword.Value ? "no" : "yes" %></td>
                    </tr>
                <% } %>
               <% if (Audit.PasswordChangeableDate != null) { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Password changeable:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: Audit.PasswordChangeableDate.Value.ToString(LS.User.Current().DateTimeFormat) %> (GMT)</td>
                    </tr>
                <% } %>
            </table>
        </div>
    <% } %>
</div>
