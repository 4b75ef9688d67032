<%@ Page Inherits="User_Tabs_OnPremisesAd_Address" Language="C#" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>

<div data-parent-id="<%=(int)OnPremisesAdCategories.UserData %>" data-id="<%=(int)OnPremisesAdUserDataType.Address %>" class="userdataTab">    
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=LS.General.PathPrefix() %>images/<%: LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(OnPremisesAdUserDataType.Address) %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Active Directory Address Information
        <span id="lastuserscan" class="lastuserscan">
            <% if (AdUser != null && AdUser.LastChanged != null) { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%=AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
            <% } %>
        </span>
    </div>
        <% if (Address != null)
           { %>
    <div class="inline-block">
        <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">
            <% if (!string.IsNullOrEmpty(Address.Street))
               { %>
                <tr>
                    <td width="95" align="right" valign="top"><strong>Street:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.Street %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.PostOfficeBox))
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>P.O. box:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.PostOfficeBox %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.City))
               { %>
                <tr>
                    <td width="95" align="right" valign="top"><strong>City:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.City %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.State))
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>State / province:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.State %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.Zip))
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Zip / postal code:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.Zip %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.Country))
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Country:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.Country %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.CountryCode) && Address.CountryCode != "0")
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Country code:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.CountryCode %></td>
                </tr>
            <% } %>
            <% if (!string.IsNullOrEmpty(Address.C))
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>C:</strong>&nbsp;</td>
                    <td align="left" class="stippel"><%: Address.C %></td>
                </tr>
            <% } %>
            <% if (Address.PostalAddress.Count > 0)
               { %>
                <tr>
                    <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong>Postal address:</strong>&nbsp;</td>
                    <td align="left" class="stippel">
                        <% foreach (string line in Address.PostalAddress) { %>
                            <%: line %>
                            <br/>
                        <% } %>
                    </td>
                </tr>
            <% } %>
        </table>
    </div>
    <% } %>
</div>
