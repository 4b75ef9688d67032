<%@ Page Language="C#" CodeBehind="Address.aspx.cs" Inherits="User_Tabs_AzureAd_Address" %>

<div data-parent-id="2" data-id="4" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=General.PathPrefix()%>images/<%: OnPremisesAdUserDataType.AddressInformation.GetIcon() %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        <%: "Microsoft Entra ID (Azure Active Directory)" %> Address Information
        <span id="lastuserscan" class="lastuserscan">
            <%if (AzureAdUser != null && AzureAdUser.LastChanged != null)
                { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%: AzureAdUser.LastChanged.Value.ToString(User.Current().DateTimeFormat) %>
            <%
                } %>
        </span>
    </div>
    <% if (AzureAdUser != null)
        { %>
        <div class="inline-block">
            <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">
                <% if (!string.IsNullOrEmpty(AzureAdUser.StreetAddress))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Street Address:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: AzureAdUser.StreetAddress %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(AzureAdUser.City))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>City:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: AzureAdUser.City %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(AzureAdUser.Country))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Country:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: AzureAdUser.Country %>
                        </td>
                    </tr>
                <% } %>
                <% if (!string.IsNullOrEmpty(AzureAdUser.PostalCode))
                    { %>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Postal Code:</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%: AzureAdUser.PostalCode %>
                        </td>
                    </tr>
                <% } %>
            </table>
        </div>
    <% } %>
</div>
