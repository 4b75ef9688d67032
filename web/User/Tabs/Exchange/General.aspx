<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="General.aspx.cs" Inherits="User_Tabs_Exchange_General" EnableViewState="false" %>
<%@ Import Namespace="System.Linq" %>

<div data-parent-id="<%: 4 %>-<%: Request["userId"] %>" data-id="<%: 1 %>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%= LS.General.PathPrefix() %>images/<%: LS.Enums.ExchangeUserDataTypeMethods.GetIcon(LS.Enums.ExchangeUserDataType.General) %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Exchange Information
        <span id="lastuserscan" class="lastuserscan">
            <% if (UserExchangeData != null && UserExchangeData.Server != null) { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%: UserExchangeData.Server.LastScanned.ToString(LS.User.Current().DateTimeFormat) %>
            <% } %>
        </span>
    </div>
    <% if (!((LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.LicenseValid)).HasAccessToFeatures())
       {
           Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 5);
       }
       else if (UserExchangeData != null)
       {
           int columnCount = UserExchangeData.Licenses.Count; %>
        <div class="cbar" style="margin: -1px 0px 0px 0px;"><img src="<%= LS.General.PathPrefix() %>images/user.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;User Information</div>
        <% List<System.Reflection.PropertyInfo> properties = UserExchangeData.GetType().GetProperties().OrderBy(x => x.Name).ToList(); %>
        <table class="wrapa" border="0" cellspacing="0" cellpadding="2">
            <tr>
                <td valign="top">
                    <table width="100%" border="0" cellpadding="2" cellspacing="0" >
                        <% foreach (LS.Models.Exchange.ExchangeLicense exchangeLicense in UserExchangeData.Licenses) { %>
                            <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                <strong>License:</strong>&nbsp;
                            </td>
                            <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50ExchangeLicense&title=Exchange%20License:%20<%: exchangeLicense.LicenseName %>&@id=<%: exchangeLicense.LicenseId %>"><%: exchangeLicense.LicenseName %></a>
                            </td>
                        <% }
                           foreach (System.Reflection.PropertyInfo property in properties)
                           {
                               object value = property.GetValue(UserExchangeData, null);
                               string name = property.Name;
                               if (name == "AccountDisabled")
                               {
                                   name = "AccountEnabled";
                                   value = value != null && !string.IsNullOrEmpty(value.ToString()) && !(bool)value;
                               }
                               if (value != null && !string.IsNullOrEmpty(value.ToString()) && name != "UserId" && name != "Groups" && name != "Licenses" && name != "Domain" && name != "Mailboxes" && name != "Server" && name != "ServerId")
                               {
                                   if (columnCount++ % 16 == 0)
                                   { %>
                    </table>
                </td>
                <td valign="top" class="stipleft">
                    <table width="100%" border="0" cellpadding="2" cellspacing="0" >   
                            <% } %>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong><%: LS.Strings.CamelCaseSplit(name) %>:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;">  
                                    <% if (name == "AccountEnabled" && (bool)value) { %>
                                        <img alt="" src="<%= LS.General.PathPrefix() %>images/check-circle.png" width="16" height="16" align="absbottom"/>&nbsp;
                                    <% }
                                       if (property.PropertyType == typeof(bool?) || property.PropertyType == typeof(bool)) { %><%: (bool)value ? "yes" : "no" %>
                                    <% } else if (property.PropertyType == typeof(DateTime?) || property.PropertyType == typeof(DateTime)) { %><%: ((DateTime)value).ToString(LS.User.Current().DateTimeFormat) %>
                                    <% } else if (name == "WindowsEmailAddress") { %>
                                        <a href="mailto:<%: value %>"><%: value %></a>
                                    <% } else { %><%: value %>    
                                    <% } %>
                                </td>
                            </tr>
                        <% }
                           } %>
                    </table>
                </td>
            </tr>
        </table>
        <br/>

        <table width="100%" border="0" cellspacing="0" cellpadding="0">
            <tr>
                <% if (UserExchangeData.Server != null) { %>
                    <td valign="top">
                        <div class="cbar" style="margin: -1px 0px 0px 0px;"><img src="<%= LS.General.PathPrefix() %>images/exchange16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Exchange Server</div>
                        <table class="wrapa" border="0" cellpadding="2" cellspacing="0" >
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Name:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%: UserExchangeData.Server.AssetId %>&subdet=server" class="popup" rel="<%: UserExchangeData.Server.AssetId %>"><%: UserExchangeData.Server.Name %></a>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Admin Display Version:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.AdminDisplayVersion %>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Version:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.ExchangeVersion %>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Edition:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.Edition %>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Server Role:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.ServerRole %>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Product ID:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.ProductId %>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Data Path:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.DataPath %>
                                </td>
                            </tr>
                            <tr>
                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                    <strong>Created:</strong>&nbsp;
                                </td>
                                <td align="left" class="stippel" style="white-space: normal; max-width: 300px; word-wrap: break-word;"> 
                                    <%: UserExchangeData.Server.WhenCreatedUTC.ToString(LS.User.Current().DateTimeFormat) %>
                                </td>
                            </tr>
                        </table>
                    </td>
                <% } %>
            </tr>
        </table>
        <br/>

        <% if (UserExchangeData.Mailboxes.Count > 0) { %>
            <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;"><img src="<%= LS.General.PathPrefix() %>images/mail.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Mailbox<% if (UserExchangeData.Mailboxes.Count > 1) { %>es<% } %></div>
            <div>
                <table width="100%" cellspacing="0" cellpadding="2" border="0">
                    <thead>
                        <th class="tblcell" valign="middle" align="left" style="width: 10px;">&nbsp;</th>
                        <th class="tblcell" valign="middle" align="left">DisplayName</th>
                        <th class="tblcell" valign="middle" align="left">Alias</th>
                        <th class="tblcell" valign="middle" align="left">Email Addresses</th>
                        <th class="tblcell" valign="middle" align="left" white-space: nowrap >Recipient Type</th>
                        <th class="tblcell" valign="middle" align="left" white-space: nowrap >Recipient Type Details</th>
                        <th class="tblcell" valign="middle" align="left">Enabled</th>
                        <th class="tblcell" valign="middle" align="left" white-space: nowrap >Unified Messaging Enabled</th>
                        <th class="tblcell" valign="middle" align="left" white-space: nowrap >OWA Enabled</th>
                        <th class="tblcell" valign="middle" align="left" white-space: nowrap >Active Sync Enabled</th>
                        <th class="tblcell" valign="middle" align="left">Created</th>
                        <th width="100%" class="tblcell">&nbsp;</th>
                    </thead>
                    <tbody>
                        <% int mailboxRowIndex = 0;
                           foreach (LS.Models.Exchange.ExchangeMailbox mailbox in UserExchangeData.Mailboxes) { %>
                            <tr <% if (++mailboxRowIndex % 2 != 0) { %>class="ne"<% } %>>
                                <td class="lef" style="white-space: nowrap;"><img alt="" src="<%= LS.General.PathPrefix() %>images/globe-green.png" width="10" height="10"/></td>
                                <td class="lef" style="white-space: nowrap;"><%: mailbox.DisplayName %></td>
                                <td class="lef" style="white-space: nowrap;"><%: mailbox.Alias %></td>
                                <td class="lef" style="white-space: nowrap;">
                                    <% for (int addressIndex = 0; addressIndex < mailbox.Addresses.Count; addressIndex++) { %>
                                            <a href="mailto:<%: mailbox.Addresses[addressIndex] %>"><%: mailbox.Addresses[addressIndex] %></a>
                                            <% if (addressIndex + 1 < mailbox.Addresses.Count) { %>,&nbsp;<% }
                                       } %>
                                </td>
                                <td class="lef" style="white-space: nowrap;"><%: mailbox.RecipientType %></td>
                                <td class="lef" style="white-space: nowrap;"><%: mailbox.RecipientTypeDetails %></td>
                                <td class="lef" style="white-space: nowrap;"><%: !mailbox.IsMailboxEnabled.HasValue ? "" : mailbox.IsMailboxEnabled.Value ? "yes" : "no" %></td>
                                <td class="lef" style="white-space: nowrap;"><%: !mailbox.UMEnabled.HasValue ? "" : mailbox.UMEnabled.Value ? "yes" : "no" %></td>
                                <td class="lef" style="white-space: nowrap;"><%: !mailbox.OWAEnabled.HasValue ? "" : mailbox.OWAEnabled.Value ? "yes" : "no" %></td>
                                <td class="lef" style="white-space: nowrap;"><%: !mailbox.ActiveSyncEnabled.HasValue ? "" : mailbox.ActiveSyncEnabled.Value ? "yes" : "no" %></td>
                                <td class="lef" style="white-space: nowrap;"><%: mailbox.WhenMailboxCreated.HasValue ? mailbox.WhenMailboxCreated.Value.ToString(LS.User.Current().DateTimeFormat) : "" %></td>
                                <td width="100%" class="lef">&nbsp;</td>
                            </tr>
                        <% } %>
                    </tbody>
                </table>
            </div>
            <br/>
        <% }
           if (UserExchangeData.Groups.Count > 0) { %>
            <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;"><img src="<%= LS.General.PathPrefix() %>images/group.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Groups</div>
            <div>
                <table width="100%" cellspacing="0" cellpadding="2" border="0">
                    <thead>
                        <th class="tblcell" valign="middle" align="left" style="width: 10px;">&nbsp;</th>
                        <th class="tblcell" valign="middle" align="left">Name</th>
                        <th class="tblcell" valign="middle" align="left">Type</th>
                        <th class="tblcell" valign="middle" align="left">Recipient Type Details</th>
                        <th class="tblcell" valign="middle" align="left">Organizational Unit</th>
                        <th class="tblcell" valign="middle" align="left">Distinguished Name</th>
                        <th class="tblcell" valign="middle" align="left">Is Dir Synced</th>
                        <th class="tblcell" valign="middle" align="left">Created</th>
                        <th class="tblcell" valign="middle" align="left">Changed</th>
                        <th width="100%" class="tblcell">&nbsp;</th>
                    </thead>
                    <tbody>
                        <% int groupRowIndex = 0;
                           foreach (LS.Models.Exchange.ExchangeGroup group in UserExchangeData.Groups) { %>
                            <tr <% if (++groupRowIndex % 2 != 0) { %>class="ne"<% } %>>
                                <td class="lef" style="white-space: nowrap;"><img alt="" src="<%= LS.General.PathPrefix() %>images/adgroup.png" width="10" height="10"/></td>
                                <td class="lef" style="white-space: nowrap;">
                                    <% string groupName = string.IsNullOrEmpty(group.DisplayName) ? group.Name : group.DisplayName; %>
                                    <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50ExchangeGroup&title=Exchange%20Group:%20<%= HttpUtility.UrlEncode(groupName) %>&@groupid=<%= HttpUtility.UrlEncode(group.GroupId.ToString()) %>" title="<%: groupName %>"><%: groupName %></a>
                                </td>
                                <td class="lef" style="white-space: nowrap;"><%: group.GroupType %></td>
                                <td class="lef" style="white-space: nowrap;"><%: group.RecipientTypeDetails %></td>
                                <td class="lef" style="white-space: nowrap;"><%: group.OrganizationalUnit %></td>
                                <td class="lef" style="white-space: nowrap;"><%: group.DistinguishedName %></td>
                                <td class="lef" style="white-space: nowrap;"><%: group.IsDirSynced %></td>
                                <td class="lef" style="white-space: nowrap;"><%: !group.WhenCreatedUTC.HasValue ? "" : group.WhenCreatedUTC.Value.ToString(LS.User.Current().DateTimeFormat) %></td>
                                <td class="lef" style="white-space: nowrap;"><%: !group.WhenChangedUTC.HasValue ? "" : group.WhenChangedUTC.Value.ToString(LS.User.Current().DateTimeFormat) %></td>
                                <td width="100%" class="lef">&nbsp;</td>
                            </tr>
                        <% } %>
                    </tbody>
                </table>
            </div>
            <br/>
        <% }
       }
       else
       { %>
        Exchange user data missing.
    <% } %>
</div>
