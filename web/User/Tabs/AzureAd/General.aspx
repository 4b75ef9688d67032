<%@ Page Language="C#" CodeBehind="General.aspx.cs" Inherits="User_Tabs_AzureAd_General" EnableViewState="false" %>


<div data-parent-id="2" data-id="1" class="userdataTab">
    <% if (!((LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License)).HasAccessToFeatures())
        {
            Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Feature.AzureAd);
        }
        else if (AzureAdUser != null)
        { %>

    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=General.PathPrefix()%>images/<%: ExchangeUserDataType.UserInformation.GetIcon() %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        <%: "Microsoft Entra ID (Azure Active Directory)" %> Information
        <% if (AzureAdUser.LastChanged != null)
            { %>
                <span id="lastuserscan" class="lastuserscan">
                    &nbsp;-&nbsp;
                    Last scan attempt:&nbsp;<%: AzureAdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
                </span>
            <% } %>
    </div>

    <table class="wrapa" border="0" cellspacing="0" cellpadding="2">
        <tr>
            <td valign="top">
                <table width="100%" border="0" cellpadding="2" cellspacing="0" >
                        <% if (!string.IsNullOrEmpty(AzureAdUser.GivenName))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>First name:</strong>&nbsp;</td>
                                    <td align="left" class="stippel"><%: AzureAdUser.GivenName%></td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.Surname))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>Last name:</strong>&nbsp;</td>
                                    <td align="left" class="stippel"><%: AzureAdUser.Surname%></td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.DisplayName))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>Display name:</strong>&nbsp;</td>
                                    <td align="left" class="stippel"><%: AzureAdUser.DisplayName%></td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.UserPrincipalName))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>UPN:</strong>&nbsp;</td>
                                    <td align="left" class="stippel"><%: AzureAdUser.UserPrincipalName%></td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.Mail))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>Primary Email:</strong>&nbsp;</td>
                                    <td align="left" class="stippel">
                                        <a href="mailto:<%: AzureAdUser.Mail%>"><%: AzureAdUser.Mail%></a>
                                    </td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.OtherMails))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>Secondary Emails:</strong>&nbsp;</td>
                                    <td align="left" class="stippel">
                                        <% foreach (var email in AzureAdUser.OtherMails.Split(','))
                                            { %>
                                            <a href="mailto:<%: email%>"><%: email%></a>
                                        <% } %>
                                    </td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.ProxyAddresses))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>Proxy Addresses:</strong>&nbsp;</td>
                                    <td align="left" class="stippel">
                                        <% foreach (var address in AzureAdUser.ProxyAddresses.Split(','))
                                            { %>
                                            <a href="mailto:<%: address%>"><%: address%></a>
                                        <% } %>
                                    </td>
                                </tr>
                            <% } %>
                        <% if (!string.IsNullOrEmpty(AzureAdUser.ImAddresses))
                            { %>
                                <tr>
                                    <td width="95" align="right" valign="top"><strong>Instant Message Addresses:</strong>&nbsp;</td>
                                    <td align="left" class="stippel">
                                        <% foreach (var address in AzureAdUser.ImAddresses.Split(','))
                                            { %>
                                            <a href="mailto:<%: address%>"><%: address%></a>
                                        <% } %>
                                    </td>
                                </tr>
                            <% } %>
                    <tr>
                        <td width="95" align="right" valign="top"><strong>Azure Id:</strong>&nbsp;</td>
                        <td align="left" class="stippel"><%: AzureAdUser.AzureId%></td>
                    </tr>
                </table>
                <br />
                <br />
            </td>
            <td valign="top" class="stipleft">
                <table width="100%" border="0" cellpadding="2" cellspacing="0">
                    <% if (AzureAdUser.CreatedDateTime != null)
                        {%>
                        <tr>
                            <td width="95" align="right" valign="top"><strong>Created:</strong>&nbsp;</td>
                            <td align="left" class="stippel" style="word-break:break-all;max-width:300px;"><%: AzureAdUser.CreatedDateTime.Value.ToString(LS.User.Current().DateTimeFormat)%></td>
                            </tr>
                    <% } %>
                </table>
            </td>
        </tr>
    </table>
    <% if(AzureAdUser != null && AzureAdUser.AdGroups.Count > 0)
        { %>
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;"><img src="<%= General.PathPrefix()%>images/group.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;<%: "Microsoft Entra ID (Azure Active Directory)" %> Groups</div>
    <div>
        <table width="100%" cellspacing="0" cellpadding="2" border="0" >
            <tr>
                <td valign="middle" class="tblcell">&nbsp;</td>
                <td valign="middle" class="tblcell">Name</td>
                <td valign="middle" class="tblcell">Description</td>
                <td valign="middle" class="tblcell">Azure Id</td>
                <td width="100%" align="right" valign="middle" class="tblcell">&nbsp;</td>
            </tr>
            <% int z = 0;
                foreach (var r in AzureAdUser.AdGroups)
                    { %>
                <tr <% if ((++z) % 2 != 0)
                        { %>class="ne"<%
                        } %> >
                    <td class="lef" style="white-space: nowrap;"><img src="<%=General.PathPrefix()%>images/adgroup.png" alt="" width="10" height="10" /></td>
                    <td class="lef" style="white-space: nowrap;">
                        <%: r.DisplayName%>
                        
                    </td>
                    <td class="lef" style="white-space: nowrap;"><%: r.Description%></td>
                    <td class="lef" style="white-space: nowrap;"><%: r.AzureId%></td>
                    <td class="lef" width="100%"> </td>
                </tr>
            <% } %>
        </table>
    </div>
    <br class="clear"/>
    <% } %>
    <% Server.Execute(string.Concat(General.PathPrefix(), "User/Tabs/SubPages/Relations.aspx?Username=", Request["username"], "&Userdomain=", Request["userdomain"], "&Email=", Request["email"], "&Upn=", Request["upn"])); %>

    <% }
        else
        { %>
       <div style="margin: 10px;">No data found.</div>
    <% } %>
</div>
