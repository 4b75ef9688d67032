<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InstallationStatus.aspx.cs"
    Inherits="configuration_LinkWithCloudSite_Status"
    EnableViewState="false" %>
<%@ Import Namespace="LS.Utility" %>
<% if (CloudConfig != null)
   { %>
<table class="linkwithcloudsite__sitetable">
    <tr>
        <td>
            <b>
                <%: Constants.CloudPlatformNoun %> name:</b>
        </td>
    </tr>
    <tr>
        <td class="linkwithcloudsite__sitename">
            <img alt="" src="<% Response.Write(General.PathPrefix()); %>images/cloudcomp16_orange.png"
                width="16" height="16" />
            <a id="linkwithcloudsite_sitename" href="<%: General.GetCloudLink(CloudConfig.ClientName, null) %>"
                target="_blank">
                <%: CloudConfig.ClientName %></a>
        </td>
    </tr>
</table>
<table class="configtable" id="installStatus">
    <thead>
        <tr>
            <th>
                Installation
            </th>
            <th>
                <span class="configtable__infoheader"><span>Link Status</span>
                    <img style="float: left; width: 15px; cursor: help;" class="infoImageBalloon" src="<% Response.Write(General.PathPrefix()); %>images/unknown16.png"
                        width="14" height="14" rel="1This status shows that this installation is linked correctly to your <%=Constants.CloudPlatformNoun%>." />
                </span>
            </th>
            <th>
                Description
            </th>
        </tr>
    </thead>
    <tbody>
        <tr>
            <td>
                <%: CloudConfig.InstallationName %>
            </td>
            <td>
                Linked
            </td>
            <td title="<%: CloudConfig.InstallationDescription %>">
                <div style="width: 250px; overflow: hidden;text-overflow:ellipsis;">
                    <%: CloudConfig.InstallationDescription %>
                </div>
            </td>
        </tr>
    </tbody>
</table>
<% } %>
