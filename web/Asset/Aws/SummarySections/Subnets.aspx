<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_Aws_Subnets" EnableViewState="false" %>
<%@ Import Namespace="System.Linq" %>
<% if (!License.HasAccessToFeatures()) { %>
    <tr>
        <td><% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.FeatureErrorType.WarningLicenseAmazon); %></td>
    </tr>
<% } else if (AwsContainer == null || AwsContainer.AwsSubnets.Count == 0) { %>
    <tr>
        <td><br />&nbsp;No information found<br /><br /></td>
    </tr>
<% } else { %>
    <tr>
        <td>
            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                <tr>
                    <td class="tblcellleft">&nbsp;</td>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Subnet ID</b></th>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>Availability Zone</b></th>
                    <th align="left" class="stippel" style="white-space: nowrap;"><b>IPv6 CIDR Blocks</b></th>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% int row = 1;
                   foreach (LS.Models.AWS.AwsSubnet subnet in AwsContainer.AwsSubnets) { %>
                <tr <% if (row++ % 2 == 0) { %>class="ne"<% } %>>
                    <td width="20" align="center" class="stippel"><img src="<%= LS.General.PathPrefix() %>images/awssubnets.gif" alt="" width="16" height="16" /></td>
                    <td class="stippel" style="white-space: nowrap;"><%: subnet.SubnetId %></td>
                    <td class="stippel" style="white-space: nowrap;"><%: subnet.AvailabilityZone %></td>
                    <td class="stippel" style="white-space: nowrap;"><%: string.Join(", ", subnet.AwsSubnetIpv6CidrBlocks.Select(block => block.Ipv6CidrBlock)) %></td>
                    <td class="stippel" width="100%">&nbsp;</td>
                </tr>
                <% } %>
            </table>
        </td>
    </tr>
<% } %>
