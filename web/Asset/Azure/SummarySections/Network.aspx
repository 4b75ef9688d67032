<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Network.aspx.cs" Inherits="Asset_AzureSummary_Network" Title="" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Models.Azure" %>
<table width="100%" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td valign="top">
            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                <tr class="sml">
                    <td valign="middle" class="tblcell">&nbsp;</td>
                    <td valign="middle" class="tblcell">&nbsp;</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Name</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">MAC Address</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Accelerated Networking Enabled</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">IP Forwarding Enabled</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Internal DNS Name Label</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Internal Domain Name Suffix</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Internal FQDN</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">DNS Servers</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Applied DNS Servers</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Region</td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap">Tags</td>
                </tr>
                <%
                    int interfaceIndex = 0;
                    foreach (NetworkInterface networkInterface in NetworkInterfaces)
                    {
                        if (!License.HasAccessToFeatures())
                        { %>
                        </table>
                        <table width="100%" border="0" cellpadding="2" cellspacing="0">
                            <tr>
                                <td>
                                    <% Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 22); %>
                                </td>
                            </tr>
                        </table>
                        <table width="100%" border="0" cellpadding="2" cellspacing="0">
                    <% }
                        else
                        { %>
                        <tr class="collapsableRow <% if (interfaceIndex % 2 == 0) { %>ne<% } %>">
                            <td class="lef"><img src="<%= General.PathPrefix() %>images/expand.gif" alt="" width="9" height="9" class="toggleBtn" data-expanded="0"/></td>
                            <td class="lef"><img src="<%= General.PathPrefix() %>images/azureNetworkInterface.png" alt="" width="16" height="16" /></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.Name) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.MacAddress) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.IsAcceleratedNetworkingEnabled) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.IsIpForwardingEnabled) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.InternalDnsNameLabel) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.InternalDomainNameSuffix) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.InternalFqdn) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.DnsServers) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.AppliedDnsServers) %></td>
                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(networkInterface.Region) %></td>
                            <td class="lef" style="white-space: nowrap"><%
                                IEnumerable<string> tags = networkInterface.TagsCollection.Select((KeyValuePair<string, string> tagPair) => tagPair.Key + ": " + tagPair.Value.ToString());
                                Response.Write(HttpUtility.HtmlEncode(string.Join(Environment.NewLine, tags)));
                            %></td>
                        </tr>
                    <% } %>
                    <tr style="display: none">
                        <td></td>
                        <td colspan="100" style="padding: 0">
                            <table width="100%" style="border-spacing: 0">
                                <tr>
                                    <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap" colspan="100">
                                        <img src="<%= General.PathPrefix() %>images/azureIpConfiguration.png" alt="" width="16" height="16" hspace="1" align="absbottom" class="titleIcon"/>
                                        <strong>IP Configurations</strong>
                                    </td>
                                </tr>
                                <tr class="sml">
                                    <td valign="middle" class="tblcell" style="white-space: nowrap"></td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Name</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Private Ip Address</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Private Ip Address Version</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Private Ip Allocation Method</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Public Ip Address</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Public Ip Address Version</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Public Ip Allocation Method</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">FQDN</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Reverse FQDN</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Leaf Domain Label</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap">Idle Timeout In Minutes</td>
                                    <td valign="middle" class="tblcell" style="white-space: nowrap" width="100%">Has Assigned Load Balancer</td>
                                </tr>
                                <% if (!License.HasAccessToFeatures())
                                   { %>
                                    </table>
                                    <table width="100%" border="0" cellpadding="2" cellspacing="0">
                                        <tr>
                                            <td>
                                                <% Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 22); %>
                                            </td>
                                        </tr>
                                    </table>
                                    <table width="100%" border="0" cellpadding="2" cellspacing="0">
                                <% }
                                   else
                                   {
                                       int configurationIndex = 0;
                                       foreach (NetworkInterfaceIpConfiguration ipConfiguration in networkInterface.IpConfigurations)
                                       { %>
                                        <tr <% if (configurationIndex % 2 == 0) { %>class="ne" <% } %>>
                                            <td class="lef"><img src="<%= General.PathPrefix() %>images/azureIpConfiguration.png" alt="" width="16" height="16" /></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.Name) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.PrivateIpAddress) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.PrivateIpAddressVersion) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.PrivateIpAllocationMethod) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.PublicIpAddress) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.PublicIpAddressVersion) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.PublicIpAllocationMethod) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.Fqdn) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.ReverseFqdn) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.LeafDomainLabel) %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(ipConfiguration.IdleTimeoutInMinutes) %></td>
                                            <td class="lef" style="white-space: nowrap" width="100%"><%= HttpUtility.HtmlEncode(ipConfiguration.HasAssignedLoadBalancer) %></td>
                                        </tr>
                                        <%
                                           configurationIndex++;
                                       }
                                   } %>
                            </table>
                        </td>
                    </tr>
                <%
                        interfaceIndex++;
                    } %>
            </table>
        </td>
    </tr>
  </table>
