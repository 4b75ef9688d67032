<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SyncV2.aspx.cs" Inherits="configuration_LinkWithCloudSite_Sync"
    EnableViewState="false" %>
<%@ Import Namespace="LS.Models.Cloud" %>
<%@ Import Namespace="LS.Utility" %>
    <% if (CloudConfig != null)
        { %>
        <input type="hidden" id="syncv2_sitename" value="<%: CloudConfig.ClientName %>" />
    <table class="configtable" id="synctable">
        <thead>
            <tr>
                <th>
                    <span class="configtable__infoheader">
                        <span>Sync server assigned</span>
                        <img style="float: left; width: 15px; cursor: help;" class="infoImageBalloon"
                            src="<% Response.Write(General.PathPrefix()); %>images/unknown16.png" width="14"
                            height="14" rel="1The sync server is the scanning server responsible for communication between this installation and your <%=Constants.CloudPlatformNoun%>." />
                    </span>
                </th>
                <th>
                    <span class="configtable__infoheader">
                        <span>Sync status</span>
                        <img style="float: left; width: 15px; cursor: help;" class="infoImageBalloon"
                            src="<% Response.Write(General.PathPrefix()); %>images/unknown16.png" width="14"
                            height="14" rel="1This shows the status of the synchronization connection between this installation and your <%=Constants.CloudPlatformNoun%>." />
                    </span>
                </th>
                <th>
                    Last full sync
                </th>
                <th>
                    Pending items
                </th>
                <th>
                    Last sync action
                </th>
                <% if (CloudConfig.ShouldRetry
                    && !CloudConfig.IsBackingUp()
                    && !CloudConfig.IsUnlinking()
                    )
                   {
                %>
                <th id="troubleshootingheader">
                    Troubleshooting
                </th>
                <% } %>
            </tr>
        </thead>
        <tbody>
            <tr>
                <td>
                    <span class="configtable__infocell"><img alt="" src="<% Response.Write(General.PathPrefix()); %>images/server_sync.png"
                        width="16" height="16" />
                        <span id="syncdivServerName">
                            <%: CloudConfig.ScanningServerName %></span> </span>
                </td>
                <td>
                    <span class="configtable__infocell"><img src="<% Response.Write(General.PathPrefix()); %>images/Syncstatus-<%: CloudConfig.GetSyncStatusString() %>.png"
                        alt="" width="16" height="16" />
                        <span style="color: <% Response.Write(CloudConfig.GetSyncStatus() == SyncStatus.Ok ? "#27c686" : "#ff5f3d"); %>">
                            <%: CloudConfig.GetSyncStatus() %></span> </span>
                </td>
                <% if (CloudConfig.IsLastFullSyncDateInError)
                   { %>
                <td style="color: red;">
                    <table>
                        <tr>
                            <td>
                                <%: CloudConfig.LastSyncedDateUserFormatString %>
                            </td>
                            <td>
                                <img alt="" class="infoImageBalloon" rel="1Some of your local data hasn't been <%: Constants.CloudPlatformSyncedAndParticularNoun %> in a while. If this issue does not resolve itself, you may need to check your sync speed.<br/><br/><a href='https://www.vendor.example/knowledgebase/cloud-sync-speed-issue/' target='_blank'>Learn more</a>"
                                    src="<% Response.Write(General.PathPrefix()); %>images/everror.png" width="16" height="16" />
                            </td>
                        </tr>
                    </table>
                </td>
                <% } 
                   else
                   { %>
                <td>
                    <% if (CloudConfig.IsInitialPushSuccessful)
                       {
                    %>
                    <%: CloudConfig.LastSyncedDateUserFormatString %>
                    <%} %>
                </td>
                <% } %>
                <td>
                    <% if (CloudConfig.IsInitialPushSuccessful)
                       {%>
                    <%: CloudConfig.NumberOfChangesForNextSync %>
                    <%} %>
                </td>
                <td <% if (CloudConfig.IsDeleted != null && CloudConfig.IsDeleted == true){ %> style="color:#FF8A00;" <% } %>>
                    <div style="max-width: 500px; word-wrap: break-word; white-space: normal;" id="syncdivStatus">
                        <%: CloudConfig.GetFeedbackMessage() %>
                    </div>  
                </td>
                <% if (CloudConfig.ShouldRetry
                    && !CloudConfig.IsBackingUp()
                    && !CloudConfig.IsUnlinking() )
                   {    %>
                <td id="troubleshootingdata">
                    <center>
                        <%
                       if (CloudConfig.IsRetrying)
                       { %> 
                            <div class="btn" style="height: 12px;" disabled="disabled">
                                <img alt="" src="<% Response.Write(General.PathPrefix()); %>images/indicator.gif" width="12"
                                    height="12" align="absbottom" />
                                &nbsp;Retrying initial push
                            </div>
                        <% }
                       else
                       { %>
                            <a href="#" class="btn" style="height: 12px;" id="setretryinitialpushnowflag">
                                <img alt="" src="<% Response.Write(General.PathPrefix()); %>images/refresh.png" width="12" height="12" align="absbottom" />
                                &nbsp;Retry initial push now
                            </a>
                        <% } %>
                    </center>
                </td>
                <% } %>
            </tr>
        </tbody>
    </table>

    <div class="linkwithcloudsite__linkactions linkwithcloudsite__unlink">
        <a href="#" id="unlinktoplatform" class="btn <% if (CloudConfig != null && CloudConfig.IsDeleting) { Response.Write("isDisabled\" disabled=\"disabled"); } %>" ><img src="<% Response.Write(General.PathPrefix()); %>images/chain-unchain.png" alt="" width="16" height="16" align="absbottom">&nbsp;<%: Constants.CloudPlatformPageUnlinkButton %></a>
    </div>

    <%} %>
