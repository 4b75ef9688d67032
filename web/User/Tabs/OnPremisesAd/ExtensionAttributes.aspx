<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExtensionAttributes.aspx.cs" Inherits="User_Tabs_OnPremisesAd_ExtensionAttributes" EnableViewState="false" %>

<div data-parent-id="<%: 1 %>" data-id="<%: (int)LS.Enums.OnPremisesAdUserDataType.ExtensionAttributes %>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%= LS.General.PathPrefix() %>images/<%: LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(LS.Enums.OnPremisesAdUserDataType.ExtensionAttributes) %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Active Directory Extension Attributes
        <span id="lastuserscan" class="lastuserscan">
            <% if (AdUser != null && AdUser.LastChanged.HasValue) { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%: AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
            <% } %>
        </span>
    </div>
    <% if (Attributes != null) { %>
        <div class="inline-block">
            <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">
                <% foreach (LS.Models.ActiveDirectory.AdProperty attribute in Attributes) { %>
                    <tr>
                        <td width="95" align="right" valign="top"><strong><%: (LS.Enums.AdPropertyType)attribute.TypeId %>:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: attribute.Value %></td>
                    </tr>
                <% } %>
            </table>
        </div>
    <% } %>
</div>
