<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_Aws_SecurityGroups" EnableViewState="false" %>
<% if (!Licence.HasAccessToFeatures()) { %>
    <tr>
        <td><% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.FeatureErrorType.WarningLicenseAmazon); %></td>
    </tr>
<% } else if (InstanceSecurityGroups.Count == 0) { %>
    <tr>
        <td><br />&nbsp;No information found<br /><br /></td>
    </tr>
<% } else { %>
    <tr>
        <td>
            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                <tr>
                    <td class="tblcellleft">&nbsp;</td>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Group ID</b></th>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Name</b></th>
                    <% if (hasAwsSecurityGroupPermissions) { %>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Protocol</b></th>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Ports</b></th>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Source</b></th>
                    <% } %>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% int row = 1;
                   foreach (LS.Models.AWS.AwsInstanceSecurityGroup instanceGroup in InstanceSecurityGroups)
                   foreach (LS.Models.AWS.AwsSecurityGroup group in instanceGroup.AwsSecurityGroups) { %>
                <tr <% if (row++ % 2 == 0) { %>class="ne"<% } %>>
                    <td width="20" align="center" class="stippel"><img src="<%= LS.General.PathPrefix() %>images/awsSecurities.png" alt="" width="16" height="16" /></td>
                    <td class="stippel" style="white-space: nowrap;"><%: group.GroupId %></td>
                    <td class="stippel" style="white-space: nowrap;"><%: group.Name %></td>
                    <% if (hasAwsSecurityGroupPermissions) { %><td class="stippel" colspan="3">&nbsp;</td><% } %>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% foreach (LS.Models.AWS.AwsSecurityGroupPermission permission in group.AwsSecurityGroupPermissions) { %>
                <tr>
                    <td class="stippel" colspan="3">&nbsp;</td>
                    <td class="stippel" style="white-space: nowrap;"><%: permission.IpProtocol == "-1" ? "All" : permission.IpProtocol %></td>
                    <td class="stippel" style="white-space: nowrap;"><%: permission.FromPort == permission.ToPort ? permission.FromPort + "" : permission.FromPort + " - " + permission.ToPort %></td>
                    <td class="stippel" style="white-space: nowrap;"><%: permission.CidrIp %></td>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% } } %>
            </table>
        </td>
    </tr>
<% } %>
