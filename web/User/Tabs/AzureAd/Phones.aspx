<%@ Page Language="C#" CodeBehind="Phones.aspx.cs" Inherits="User_Tabs_AzureAd_Phones" EnableViewState="false" %>

<div data-parent-id="2" data-id="3" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=General.PathPrefix()%>images/<%: OnPremisesAdUserDataType.PhoneInformation.GetIcon() %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        <%: "Microsoft Entra ID (Azure Active Directory)" %> Phone Information
        <span id="lastuserscan" class="lastuserscan">
            <%if (AzureAdUser != null && AzureAdUser.LastChanged != null)
                { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%: AzureAdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
            <%
                } %>
        </span>
    </div>
    <% if (AzureAdUser != null)
        { %>
        <div class="inline-block">
            <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">
                <% if (!string.IsNullOrEmpty(AzureAdUser.BusinessPhones))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Bussiness Phone(s):</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <% foreach (var phone in AzureAdUser.BusinessPhones.Split(','))
                                { %><%: phone %>
                                <br/>  
                            <% } %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(AzureAdUser.MobilePhone))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Mobile Phone:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: AzureAdUser.MobilePhone %></td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(AzureAdUser.FaxNumber))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Fax Number:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: AzureAdUser.FaxNumber %></td>
                    </tr>
                <% } %>
            </table>
        </div>
    <% } %>
    
</div>
