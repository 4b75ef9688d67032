<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeBehind="AssetExchange.aspx.cs" Inherits="AssetExchange" EnableViewState="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="server">
    <style type="text/css">
        #exchangedata iframe {
            width: 100%;
            height: 500px;
            border: none;
        }
    </style>
    
    <script type="text/javascript">
        $(document).on('click', '#organizationtabs  td:not(.last-child)', function() {
            $(window).trigger('resize');
        });
        $(window).resize(function () {
            $('#exchangedata iframe').css('height', (parseInt($(window).height()) - 222 + 'px'));
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="server">
    <table width="100%" border="0" cellspacing="0" cellpadding="0" id="exchangedata">
        <tr>
            <td>
                <table width="100%" border="0" cellpadding="0" cellspacing="0" class="compmenu" style="border-bottom: 1px solid #CCCCCC;">
                    <tr>
                        <td>
                            <table>
                                
                                <% if (((assetmaster)Master).ExchangeServerData != null) { %>
                                <tr>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%= LS.General.PathPrefix() %>images/exchange16.png" width="16" height="16" hspace="2" align="absbottom" />
                                        </span>
                                        <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%= HttpUtility.UrlEncode(Request["assetid"]) %>&amp;maindet=exchange&amp;subdet=server" class="<%= LS.General.getSubclass("server") %>">Server</a>
                                    </td>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%= LS.General.PathPrefix() %>images/group.png" width="16" height="16" hspace="2" align="absbottom" />
                                        </span>
                                        <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%= HttpUtility.UrlEncode(Request["assetid"]) %>&amp;maindet=exchange&amp;subdet=groups" class="<%= LS.General.getSubclass("groups") %>">Groups (<%: ((assetmaster)Master).ExchangeServerData.GroupCount %>)</a>
                                    </td>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%= LS.General.PathPrefix() %>images/license.png" width="16" height="16" hspace="2" align="absbottom" />
                                        </span>
                                        <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%= HttpUtility.UrlEncode(Request["assetid"]) %>&amp;maindet=exchange&amp;subdet=cals" class="<%= LS.General.getSubclass("cals") %>">CALs (<%: ((assetmaster)Master).ExchangeServerData.CalCount %>)</a>
                                    </td>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%= LS.General.PathPrefix() %>images/user.png" width="16" height="16" hspace="2" align="absbottom" />
                                        </span>
                                        <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%= HttpUtility.UrlEncode(Request["assetid"]) %>&amp;maindet=exchange&amp;subdet=users" class="<%= LS.General.getSubclass("users") %>">Users (<%: ((assetmaster)Master).ExchangeServerData.UserCount %>)</a>
                                    </td>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%= LS.General.PathPrefix() %>images/mail.png" width="16" height="16" hspace="2" align="absbottom" />
                                        </span>
                                        <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%= HttpUtility.UrlEncode(Request["assetid"]) %>&amp;maindet=exchange&amp;subdet=mailboxes" class="<%= LS.General.getSubclass("mailboxes") %>">Mailboxes (<%: ((assetmaster)Master).ExchangeServerData.MailboxCount %>)</a>
                                    </td>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%= LS.General.PathPrefix() %>images/arrow_refresh.png" width="16" height="16" hspace="2" align="absbottom" />
                                        </span>
                                        <a href="<%= LS.General.PathPrefix() %>AssetExchange.aspx?assetid=<%= HttpUtility.UrlEncode(Request["assetid"]) %>&amp;maindet=exchange&amp;subdet=activesyncdevices" class="<%= LS.General.getSubclass("activesyncdevices") %>">Active Sync Devices (<%: ((assetmaster)Master).ExchangeServerData.DeviceCount %>)</a>
                                    </td>
                                </tr>
                                <% } %>
                            </table>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <%
            System.Data.DataTable lastScan = LS.DB.ExecuteDataset("SELECT Lasttime, Scantime FROM TsysLastscan WHERE AssetID = @assetId AND CFGcode = @cfgCode", new System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@assetId", Request["AssetID"]), LS.DB.NewDBParameter("@cfgCode", 82) });
            System.Data.DataTable waitTime = LS.DB.ExecuteDataset("SELECT Waitdays, Mode FROM TsysWaittime WHERE CFGCode = @powershell", new System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@powershell", 82) });
        %>
        <tr>
            <td class="mhead">
                <table width="100%" cellspacing="0" cellpadding="0" border="0">
                    <tbody>
                    <tr>
                        <td>
                            <% if (lastScan.Rows.Count > 0) { %>
                                Last scan attempt:&nbsp;<%= ((DateTime)lastScan.Rows[0]["Lasttime"]).ToString(LS.User.Current().DateTimeFormat) %> took 
                                <%= Convert.ToDouble(lastScan.Rows[0]["Scantime"]).ToString("N2") %> seconds
                            <% }
                               if (waitTime.Rows.Count > 0) { %>
                                , <% if ((LS.Enums.ScanItemMode)waitTime.Rows[0]["Mode"] == LS.Enums.ScanItemMode.Disabled) { %><span class="rred">item is disabled from scanning.</span><% } else { %>waittime is <%= waitTime.Rows[0]["Waitdays"] %> days.<% } %><br />
                            <% } %>
                        </td>
                    </tr>
                    </tbody>
                </table>
            </td>
        </tr>
        <% if (!License.HasAccessToFeatures()) { %>
            <tr>
                <td>
                    <div>
                        <% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 5 + "&assetpage=1"); %>
                    </div>
                </td>
            </tr>
        <% } else { %>
            <tr>
                <td>
                     <%
                         if (Request["subdet"] == "server" && ((assetmaster)Master).ExchangeServerData != null)
                         {
                             List<System.Reflection.PropertyInfo> properties = ((assetmaster)Master).ExchangeServerData.GetType().GetProperties().OrderBy(x => x.Name).ToList();
                             int count = 0;
                     %>
                        <table class="wrapa" border="0" cellspacing="0" cellpadding="2">
                            <tr>
                                <td valign="top">
                                    <table width="100%" border="0" cellpadding="2" cellspacing="0" >
                                        <%
                                            foreach (System.Reflection.PropertyInfo property in properties)
                                            {
                                                object value = property.GetValue(((assetmaster)Master).ExchangeServerData, null);
                                                string name = property.Name;
                                                if (value != null && !string.IsNullOrEmpty(value.ToString()) && name != "Groups" && name != "Licenses" && name != "Mailboxes" && name != "ServerId" && name != "AssetId" && name != "LastScanned" && name != "GroupCount" && name != "DeviceCount" && name != "UserCount" && name != "MailboxCount" && name != "CalCount")
                                                {
                                                    if (count++ % 20 == 0)
                                                    {
                                        %>
                                    </table>
                                </td>
                                <td valign="top" class="stipleft">
                                    <table width="100%" border="0" cellpadding="2" cellspacing="0" >   
                                            <% } %>
                                            <tr>
                                                <td width="95" align="right" valign="top" style="white-space: nowrap;">
                                                    <strong><%: LS.Strings.CamelCaseSplit(name) %>:</strong>&nbsp;
                                                </td>
                                                <td align="left" class="stippel" style="white-space: normal; max-width: 500px; word-wrap: break-word;">  
                                                    <% if (property.PropertyType == typeof(bool?) || property.PropertyType == typeof(bool)) { %><%: (bool)value ? "yes" : "no" %>
                                                    <% } else if (property.PropertyType == typeof(DateTime?) || property.PropertyType == typeof(DateTime)) { %><%: ((DateTime)value).ToString(LS.User.Current().DateTimeFormat) %>
                                                    <% } else { %><%: value %>    
                                                    <% } %>
                                                </td>
                                            </tr>
                                        <%
                                                }
                                            }
                                        %>
                                    </table>
                                </td>
                            </tr>
                        </table>
                    <%
                         }
                         else
                         {
                             string report = "";
                             switch (Request["subdet"])
                             {
                                 case "groups":
                                     report = "web50ExchangeServerGroups";
                                     break;
                                 case "cals":
                                     report = "web50ExchangeServerLicenses";
                                     break;
                                 case "users":
                                     report = "web50ExchangeServerUsers";
                                     break;
                                 case "mailboxes":
                                     report = "web50ExchangeServerMailboxes";
                                     break;
                                 case "activesyncdevices":
                                     report = "web50ExchangeServerActiveSyncDevices";
                                     break;
                             }
                             if (((assetmaster)Master).ExchangeServerData != null)
                             {
                    %>
                                <iframe src="<%= LS.General.PathPrefix() %>ReportInsert.aspx?det=<%: report %>&@serverId=<%: ((assetmaster)Master).ExchangeServerData.ServerId %>&title=<%: Request["subdet"] == "cals" ? "CALs" : LS.Strings.UCaseFirst(Request["subdet"]) %>"></iframe>  
                    <%
                             }
                         }
                    %>
                </td>
            </tr>
        <% } %>
    </table>
</asp:Content>
