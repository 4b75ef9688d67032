<%@Page Language="C#" AutoEventWireup="true" CodeBehind="CitrixSummaryData.aspx.cs" Inherits="Asset_Summary_CitrixSummaryData" EnableViewState="false" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.WS" %>
<%@ Import Namespace="LS.Models.Assets" %>
<%@ Import Namespace="LS.Models.Citrix" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Linq" %>
<% if (DsHost.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
      <tr>
        <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><img src="<% =General.PathPrefix() %>images/XENserver1_16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />XenServer Hosts</strong></td>
      </tr>
      <tr>
        <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
          <thead>
            <tr class="sml">
              <td valign="middle" class="tblcellleft">&nbsp;</td>
              <td valign="middle" class="tblcell" style="white-space: nowrap">Hostname</td>
              <td valign="middle" class="tblcell" style="white-space: nowrap">Name</td>
              <td valign="middle" class="tblcell" style="white-space: nowrap">Description</td>
              <td valign="middle" class="tblcell" style="white-space: nowrap">Master</td>
              <td valign="middle" class="tblcell" style="white-space: nowrap">Address</td> 
              <td valign="middle" class="tblcell" style="white-space: nowrap">Edition</td> 
              <td valign="middle" class="tblcell" style="white-space: nowrap">Enabled</td> 
              <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
            </tr>
          </thead>
          <% for ( var i=0; i< DsHost.Count; i++){%>
              <tr>
                <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/XENServer_Host16.png" alt="" width="16" height="16"/></td>
                <td class="lef" style="white-space: nowrap"><a href="<% =General.PathPrefix() %>asset.aspx?assetid=<%= HttpUtility.HtmlEncode(DsHost[i].AssetId) %>" class="popup" rel="<%= HttpUtility.HtmlEncode(DsHost[i].AssetId) %>"> <%= HttpUtility.HtmlEncode(DsHost[i].Hostname) %></a></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsHost[i].Name) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsHost[i].Description) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsHost[i].IsMaster ? "yes" : "no") %></td>
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsHost[i].Address) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsHost[i].Edition) %></td>                
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsHost[i].Enabled ? "yes" : "no") %></td>
                <td class="lef" style="white-space: nowrap">&nbsp;</td>
              </tr>
          <% } %>
        </table></td>
      </tr>
  </table>
  <br/>
<%} %>
<% if (DsGuest.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
      <tr>
        <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><img src="<% =General.PathPrefix() %>images/xenserver_guest16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />XenServer Guests</strong></td>
      </tr>
      <tr>
        <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
          <thead>
            <tr class="sml">
              <td valign="middle" class="tblcell"></td>
                <td valign="middle" class="tblcell"></td>
              <td valign="middle" class="tblcell">Name</td>
              <td valign="middle" class="tblcell">Memory</td> 
              <td valign="middle" class="tblcell">Description</td>
              <td valign="middle" class="tblcell" style="white-space: nowrap;">Cpu Count</td> 
              <td valign="middle" class="tblcell">State</td> 
              <td valign="middle" class="tblcell" style="white-space: nowrap;">Last Updated</td>  
              <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
            </tr>
          </thead>
         <% for ( var i=0; i< DsGuest.Count; i++){%>
              <tr>
                <td width="20" align="center" class="stippel">
                    <% if (DsGuest[i].Live) {%>
                        <img src="<% =General.PathPrefix() %>images/ok.png" title="Approved" hspace="1" vspace="2" />
                    <% } else {%>
                        <img src="<% =General.PathPrefix() %>images/nok.png" title="Not approved"  hspace="1" vspace="2"/>
                    <% } %>  
                </td>
                <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(DsGuest[i].Icon) %>" hspace="1" vspace="2" /></td>
                <td class="lef" style="white-space: nowrap"><a href="<% =General.PathPrefix() %>asset.aspx?assetid=<%= HttpUtility.HtmlEncode(DsGuest[i].AssetId) %>" class="popup" rel="<%= HttpUtility.HtmlEncode(DsGuest[i].AssetId) %>"> <%= HttpUtility.HtmlEncode(DsGuest[i].Name) %></a></td> 
                <td align="right" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(DsGuest[i].Memory.ToString(),false))%></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsGuest[i].Description) %></td> 
                <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsGuest[i].CpuCount) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsGuest[i].State)  %></td> 
                <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(DsGuest[i].LastUpdated.HasValue ? DsGuest[i].LastUpdated.Value.ToString(LS.User.Current().DateFormat + " HH:mm:ss") : "")%></td> 
                <td class="lef" style="white-space: nowrap">&nbsp;</td>
              </tr>
          <% } %>
        </table></td>
      </tr>
    </table>
    <br />
<%} %>
<% if (DsCitrixPhysicalInterface.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
      <tr>
        <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><img src="<% =General.PathPrefix() %>images/CitrixPhysicalInterface_2_16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />Citrix Physical Interface</strong></td>
      </tr>
      <tr>
        <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
          <thead>
            <tr class="sml">
              <td valign="middle" class="tblcell"></td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Device Name</td>
              <td valign="middle" class="tblcell">MAC</td>
              <td valign="middle" class="tblcell">MTU</td> 
              <td valign="middle" class="tblcell">Speed</td> 
              <td valign="middle" class="tblcell">IP</td> 
              <td valign="middle" class="tblcell">DNS</td> 
              <td valign="middle" class="tblcell">Gateway</td> 
              <td valign="middle" class="tblcell">Netmask</td>
              <td valign="middle" class="tblcell">Vendor</td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Last Updated</td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Currently Attached</td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Disallow Unplug</td>
              <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
            </tr>
          </thead>
          <% for ( var i=0; i< DsCitrixPhysicalInterface.Count; i++){%>
          <tr>
            <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/CitrixPhysicalInterface16.png" alt="" width="16" height="16" /></td>
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].DeviceName) %></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Mac) %></td> 
            <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Mtu) %></td> 
            <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Speed) %></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Ip) %></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Dns) %></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Gateway) %></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Netmask) %></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].Vendor) %></td> 
            <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].LastUpdated.HasValue ? DsCitrixPhysicalInterface[i].LastUpdated.Value.ToString(LS.User.Current().DateFormat + " HH:mm:ss") : "")%></td> 
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].CurrentlyAttached ? "yes" : "no") %></td>
            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixPhysicalInterface[i].DisallowUnplug ? "yes" : "no") %></td>
            <td class="lef" style="white-space: nowrap">&nbsp;</td>
          </tr>
          <% } %>
        </table></td>
      </tr>
    </table>
    <br />
<%} %>
<% if (DsCitrixVirtualInterface.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
      <tr>
        <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><img src="<% =General.PathPrefix() %>images/CitrixVirtualInterface_2_16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />Citrix Virtual Interface</strong></td>
      </tr>
      <tr>
        <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
          <thead>
            <tr class="sml">
              <td valign="middle" class="tblcell"></td>
              <td valign="middle" class="tblcell">Device</td>
              <td valign="middle" class="tblcell">MAC</td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">MAC Auto Generated</td> 
              <td valign="middle" class="tblcell">MTU</td> 
              <td valign="middle" class="tblcell">Gateway</td> 
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Status Code</td> 
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Status Details</td> 
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Currently Attached</td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Qos Algorithm Type</td>
              <td valign="middle" class="tblcell"style="white-space: nowrap;">Qos Algorithms</td>
              <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
            </tr>
          </thead>
          <% for ( var i=0; i< DsCitrixVirtualInterface.Count; i++){%>
              <tr>
                <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/CitrixVirtualInterface16.png" alt="" width="16" height="16" /></td>
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].Device) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].Mac) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].MacAutoGenerated) %></td> 
                <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].Mtu) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].Gateway) %></td> 
                <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].StatusCode) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].StatusDetails) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].CurrentlyAttached ? "yes" : "no") %></td>
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].QosAlgorithmType) %></td> 
                <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualInterface[i].QosAlgorithms) %></td> 
                <td class="lef" style="white-space: nowrap">&nbsp;</td>
              </tr>
          <% } %>
        </table></td>
      </tr>
    </table>
    <br />
<%} %>
<% if (DsCitrixNetwork.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><img src="<% =General.PathPrefix() %>images/CitrixNetwork_2_16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />Citrix Network</strong></td>
        </tr>
        <tr>
            <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
                <thead>
                <tr class="sml">
                    <td valign="middle" class="tblcell"></td>
                    <td valign="middle" class="tblcell">Name</td>
                    <td valign="middle" class="tblcell">Description</td>
                    <td valign="middle" class="tblcell">Bridge</td> 
                    <td valign="middle" class="tblcell">MTU</td> 
                    <td valign="middle" class="tblcell">Tags</td> 
                    <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                </tr>
                </thead>
                <% for (var i = 0; i < DsCitrixNetwork.Count; i++) {%>
                    <tr>
                        <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/CitrixNetwork16.png" alt="" width="16" height="16" /></td>
                        <td class="lef" style="white-space: nowrap">
                            <a href="<% =General.PathPrefix() %>Report/report.aspx?det=Web50citrixnetworkinterfaces&amp;@networkid=<%= HttpUtility.HtmlEncode(DsCitrixNetwork[i].NetworkId) %>&amp;title=Network%20interfaces%20of%20network:%20<%= HttpUtility.UrlEncode(DsCitrixNetwork[i].Name) %>"><%= HttpUtility.HtmlEncode(DsCitrixNetwork[i].Name) %></a>
                        </td> 
                        <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixNetwork[i].Description) %></td> 
                        <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixNetwork[i].Bridge) %></td> 
                        <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixNetwork[i].Mtu) %></td> 
                        <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixNetwork[i].Tags) %></td> 
                        <td class="lef" style="white-space: nowrap">&nbsp;</td>
                    </tr>
                <% } %>
            </table></td>
        </tr>
    </table>
    <br />
<%} %>
<% if (DsCitrixStorage.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;">
            <img src="<% =General.PathPrefix() %>images/diskpartition.png" alt="" width="16" height="16" hspace="1" align="absbottom" style="float: left; margin-top: 3px;"/>
            <strong style="float: left; margin-top: 3px; margin-left: 1px;">Citrix Storage</strong>
            <% if (DsCitrixStorage.Any(x => (x.CitrixPhysicalBlockDevices != null && x.CitrixPhysicalBlockDevices.Count > 0) || (x.CitrixVirtualDiskImages != null && x.CitrixVirtualDiskImages.Count > 0))) {%>
                <a id="showallcitrixstoragedata" data-expanded="0" class="showdetails" style="float: left; margin-left: 3px;">
                    <img src="<% =General.PathPrefix() %>images/expand.gif" alt="" width="9" height="9"/>&nbsp;
                    <span>Show all</span>
                </a>
            <% } %>
            </td>
        </tr>
        <tr>
            <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
                <thead>
                <tr class="sml">
                    <td valign="middle" class="tblcell"></td>
                    <td valign="middle" class="tblcell"></td>
                    <td valign="middle" class="tblcell">Name</td>
                    <td valign="middle" class="tblcell">Description</td>
                    <td valign="middle" class="tblcell"style="white-space: nowrap;">Physical Size</td> 
                    <td valign="middle" class="tblcell"style="white-space: nowrap;">Physical Utilization</td> 
                    <td valign="middle" class="tblcell">Type</td> 
                    <td valign="middle" class="tblcell"style="white-space: nowrap;">Content Type</td> 
                    <td valign="middle" class="tblcell">Clustered</td> 
                    <td valign="middle" class="tblcell"style="white-space: nowrap;">Is ToolsStorage</td> 
                    <td valign="middle" class="tblcell"style="white-space: nowrap;">Local Cache</td> 
                    <td valign="middle" class="tblcell">Tags</td> 
                    <td valign="middle" class="tblcell"style="white-space: nowrap;">Virtual Allocation</td> 
                    <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                </tr>
                </thead>
                <% for(var i=0; i < DsCitrixStorage.Count; i++){%>
                    <tr>
                        <td class="leftop" style="white-space: nowrap">
                        <% if ((DsCitrixStorage[i].CitrixPhysicalBlockDevices != null && DsCitrixStorage[i].CitrixPhysicalBlockDevices.Count > 0) || (DsCitrixStorage[i].CitrixVirtualDiskImages != null && DsCitrixStorage[i].CitrixVirtualDiskImages.Count > 0)){%>
                                <img src="<% =General.PathPrefix() %>images/expand.gif" alt="" width="9" height="9" class="expandcitrixstorage" data-expanded="0" data-counter="<%= HttpUtility.HtmlEncode(i) %>"/>   
                        <%} %>
                        </td>
                        <td width="20" align="center" class="stiptop"><img src="<% =General.PathPrefix() %>images/CitrixStorage16.png" alt="" width="16" height="16" /></td>
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].Name) %></td> 
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].Description) %></td> 
                        <td align="right" class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(DsCitrixStorage[i].PhysicalSize.ToString(), true)) %></td> 
                        <td align="right" class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(DsCitrixStorage[i].PhysicalUtilization.ToString(), true)) %></td> 
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].Type) %></td> 
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].ContentType) %></td> 
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].Clustered ? "yes" : "no") %></td>
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].IsToolsStorage ? "yes" : "no") %></td>
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].LocalCache ? "yes" : "no") %></td>
                        <td class="leftop" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].Tags) %></td> 
                        <td class="leftop" style="white-space: nowrap" align="right"><%= HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(DsCitrixStorage[i].VirtualAllocation.ToString(), true)) %></td> 
                        <td class="leftop" style="white-space: nowrap">&nbsp;</td>
                    </tr>
                    <% if (DsCitrixStorage[i].CitrixPhysicalBlockDevices != null && DsCitrixStorage[i].CitrixPhysicalBlockDevices.Count > 0){%>
                        <tr class="citrixblockdevices<%=HttpUtility.HtmlEncode(i) %> citrixblockdevices" style="display:none;">
                            <td></td>
                            <td colspan="13">
                                <table width="100%" border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong>Physical Block Devices</strong></td>
                                    </tr>
                                    <tr>
                                        <td valign="top">
                                            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                                                <thead>
                                                    <tr class="sml">
                                                        <td valign="middle" class="tblcell"></td>
                                                        <td valign="middle" class="tblcell">Currently Attached</td>
                                                        <td valign="middle" class="tblcell">Location</td>
                                                        <td valign="middle" class="tblcell">Username </td> 
                                                        <td valign="middle" class="tblcell">Type</td> 
                                                        <td valign="middle" class="tblcell">Version</td> 
                                                        <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                                                    </tr>
                                                </thead>
                                            <% for( var j=0; j < DsCitrixStorage[i].CitrixPhysicalBlockDevices.Count; j++){%>
                                                <tr>
                                                    <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/CitrixPBD16.png" alt="" width="16" height="16" /></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixPhysicalBlockDevices[j].CurrentlyAttached ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixPhysicalBlockDevices[j].Location) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixPhysicalBlockDevices[j].Username) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixPhysicalBlockDevices[j].Type) %></td> 
                                                    <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixPhysicalBlockDevices[j].Version) %></td> 
                                                    <td class="lef" style="white-space: nowrap">&nbsp;</td>
                                                </tr>
                                            <% } %>
                                        </table>
                                        </td>
                                    </tr>
                            </table>
                            </td>
                        </tr>
                    <%} %>
                    <% if (DsCitrixStorage[i].CitrixVirtualDiskImages != null && DsCitrixStorage[i].CitrixVirtualDiskImages.Count > 0){%>
                        <tr class="citrixvirtualdiskimages<%=HttpUtility.HtmlEncode(i) %> citrixvirtualdiskimages" style="display:none;">
                            <td></td>
                            <td colspan="13">
                                <table width="100%" border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong>Virtual Disk Images</strong></td>
                                    </tr>
                                    <tr>
                                        <td valign="top">
                                            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                                                <thead>
                                                    <tr class="sml">
                                                        <td valign="middle" class="tblcell"></td>
                                                        <td valign="middle" class="tblcell">Name</td>
                                                        <td valign="middle" class="tblcell">Description</td>
                                                        <td valign="middle" class="tblcell">Allow Caching</td> 
                                                        <td valign="middle" class="tblcell">Is a Snapshot</td> 
                                                        <td valign="middle" class="tblcell">Location</td>  
                                                        <td valign="middle" class="tblcell">Managed</td>  
                                                        <td valign="middle" class="tblcell">Metadata Latest</td> 
                                                        <td valign="middle" class="tblcell">Missing</td>  
                                                        <td valign="middle" class="tblcell">OnBoot</td> 
                                                        <td valign="middle" class="tblcell">Physical Utilisation</td> 
                                                        <td valign="middle" class="tblcell">Read Only</td> 
                                                        <td valign="middle" class="tblcell">Sharable</td> 
                                                        <td valign="middle" class="tblcell">Storage Lock</td> 
                                                        <td valign="middle" class="tblcell">Tags</td> 
                                                        <td valign="middle" class="tblcell">Type</td> 
                                                        <td valign="middle" class="tblcell">Virtual Size</td> 
                                                        <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                                                    </tr>
                                                </thead>
                                            <% for( var j=0; j < DsCitrixStorage[i].CitrixVirtualDiskImages.Count; j++){%>
                                                <tr>
                                                    <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/CitrixVDI16.png" alt="" width="16" height="16" /></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Name) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Description) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].AllowCaching ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].IsASnapshot ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Location) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Managed ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].MetadataLatest ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Missing ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].OnBoot)  %></td> 
                                                    <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].PhysicalUtilisation) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].ReadOnly ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Sharable ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].StorageLock ? "yes" : "no") %></td>
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Tags) %></td> 
                                                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixStorage[i].CitrixVirtualDiskImages[j].Type) %></td> 
                                                    <td align="right" class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(DsCitrixStorage[i].CitrixVirtualDiskImages[j].VirtualSize.ToString(), true)) %></td> 
                                                    <td class="lef" style="white-space: nowrap">&nbsp;</td>
                                                </tr>
                                            <% } %>
                                        </table>
                                        </td>
                                    </tr>
                            </table>
                            </td>
                        </tr>
                    <%} %>
                <%} %>
            </table></td>
        </tr>
    </table>
    <br />
<%} %>
<% if (DsCitrixVirtualBlockDevice.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;">
                <img src="<% =General.PathPrefix() %>images/diskpartition_red.png" alt="" width="16" height="16" hspace="1" align="absbottom" style="float: left; margin-top: 3px;"/>
                <strong style="float: left; margin-top: 3px; margin-left: 1px;">Citrix Virtual Block Devices</strong>
                <% if (DsCitrixVirtualBlockDevice.Any(x => (x.CitrixVirtualDiskImages != null && x.CitrixVirtualDiskImages.Count > 0))) {%>
                    <a id="showallcitrixvbd" data-expanded="0" class="showdetails" style="float: left; margin-left: 3px;">
                        <img src="<% =General.PathPrefix() %>images/expand.gif" alt="" width="9" height="9"/>&nbsp;
                        <span>Show all</span>
                    </a>
                <% } %>
            </td>
        </tr>
        <tr>
            <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
                <thead>
                <tr class="sml">
                        <td valign="middle" class="tblcell"></td>
                        <td valign="middle" class="tblcell"></td>
                        <td valign="middle" class="tblcell">Bootable</td>
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Currently Attached</td>
                        <td valign="middle" class="tblcell">Device</td> 
                        <td valign="middle" class="tblcell">Empty</td> 
                        <td valign="middle" class="tblcell">Mode</td>  
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Qos Algorithm Parameters</td>  
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Qos Algorithm Type</td>  
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Qos Supported Algorithms</td>  
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Runtime Properties</td>  
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Status Code</td> 
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Status Details</td> 
                        <td valign="middle" class="tblcell"style="white-space: nowrap;">Storage Lock</td> 
                        <td valign="middle" class="tblcell">Type</td> 
                        <td valign="middle" class="tblcell">Unpluggable</td> 
                        <td valign="middle" class="tblcell">Userdevice</td>  
                        <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                </tr>
                </thead>
                <% for (var i = 0; i < DsCitrixVirtualBlockDevice.Count; i++) {%>
                <tr>
                    <td class="leftop" style="white-space: nowrap">
                        <% if (DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages != null && DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages.Count > 0){%>
                            <img src="<% =General.PathPrefix() %>images/expand.gif" alt="" width="9" height="9" class="expandpbd" data-expanded="0" data-counter="<%= HttpUtility.HtmlEncode(i) %>"/>   
                        <%} %>
                    </td>
                    <td width="20" align="center" class="stiptop"><img src="<% =General.PathPrefix() %>images/CitrixStorage16.png" alt="" width="16" height="16" /></td>
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].Bootable ? "yes" : "no") %></td>
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CurrentlyAttached ? "yes" : "no") %></td>
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].Device) %></td>   
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].Empty ? "yes" : "no") %></td>                          
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].Mode) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].QosAlgorithmParameters) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].QosAlgorithmType) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].QosSupportedAlgorithms) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].RuntimeProperties) %></td> 
                    <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].StatusCode) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].StatusDetails) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].StorageLock ? "yes" : "no") %></td>                         
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].Type) %></td> 
                    <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].Unpluggable ? "yes" : "no") %></td>    
                    <td align="right" class="cll" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].UserDevice) %></td>     
                    <td class="lef" style="white-space: nowrap">&nbsp;</td>
                 </tr>
                <% if (DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages != null && DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages.Count > 0){%>
                   <tr class="citrixphysicalblockdevice citrixphysicalblockdevice<%= HttpUtility.HtmlEncode(i) %>" style="display: none;">
                   <td></td>
                    <td colspan="17">
                        <table width="100%" border="0" cellpadding="0" cellspacing="0">
                            <tr>
                                <td valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong>Virtual Disk Images</strong></td>
                            </tr>
                            <tr>
                                <td valign="top">
                                    <table width="100%" border="0" cellpadding="2" cellspacing="0">
                                        <thead>
                                            <tr class="sml">
                                                <td valign="middle" class="tblcell"></td>
                                                <td valign="middle" class="tblcell">Name</td>
                                                <td valign="middle" class="tblcell">Description</td>
                                                <td valign="middle" class="tblcell">Allow Caching</td> 
                                                <td valign="middle" class="tblcell">Is a Snapshot</td> 
                                                <td valign="middle" class="tblcell">Location</td>  
                                                <td valign="middle" class="tblcell">Managed</td>  
                                                <td valign="middle" class="tblcell">Metadata Latest</td> 
                                                <td valign="middle" class="tblcell">Missing</td>  
                                                <td valign="middle" class="tblcell">OnBoot</td> 
                                                <td valign="middle" class="tblcell">Physical Utilisation</td> 
                                                <td valign="middle" class="tblcell">Read Only</td> 
                                                <td valign="middle" class="tblcell">Sharable</td> 
                                                <td valign="middle" class="tblcell">Storage Lock</td> 
                                                <td valign="middle" class="tblcell">Tags</td> 
                                                <td valign="middle" class="tblcell">Type</td> 
                                                <td valign="middle" class="tblcell">Virtual Size</td> 
                                                <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                                            </tr>
                                        </thead>
                                        <% for(var j = 0; j < DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages.Count; j++) {%> 
                                        <tr>
                                            <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/CitrixVDI16.png" alt="" width="16" height="16" /></td> 
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Name) %></td>  
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Description) %></td>  
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].AllowCaching ? "yes" : "no") %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].IsASnapshot ? "yes" : "no") %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Location) %></td>  
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Managed ? "yes" : "no") %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].MetadataLatest ? "yes" : "no") %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Missing ? "yes" : "no") %></td>
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].OnBoot) %></td>  
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].PhysicalUtilisation) %></td>    
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].ReadOnly ? "yes" : "no") %></td>  
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Sharable ? "yes" : "no") %></td>  
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].StorageLock ? "yes" : "no") %></td> 
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Tags) %></td> 
                                            <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].Type) %></td> 
                                            <td align="right" class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(DsCitrixVirtualBlockDevice[i].CitrixVirtualDiskImages[j].VirtualSize.ToString(),true)) %></td>  
                                            <td class="lef" style="white-space: nowrap">&nbsp;</td>
                                        </tr> 
                                        <% } %> 
                                    </table>
                                </td>
                            </tr>
                        </table>
                    </td>
                    </tr>
                            <%} %>
                <%} %>   
            </table></td>
        </tr>
    </table>
    <br />
<%} %>
<% if (CitrixApplicances.Count > 0){ %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><img src="<%= General.PathPrefix() %>images/router16.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Citrix Appliances</strong></td>
        </tr>
        <tr>
            <td valign="top"><table width="100%" border="0" cellpadding="2" cellspacing="0">
                <thead>
                <tr class="sml">
                    <td valign="middle" class="tblcell" width="16"></td>
                    <td valign="middle" class="tblcell">Name</td>
                    <td valign="middle" class="tblcell">Description</td>
                    <td valign="middle" class="tblcell">Guests</td>
                    <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                </tr>
                </thead>
                <% for (var i = 0; i < CitrixApplicances.Count; i++) {%>
                    <tr>
                        <td width="20" align="center" class="stippel"><img src="<% =General.PathPrefix() %>images/switch.gif" alt="" width="16" height="16" /></td>
                        <td class="lef" style="white-space: nowrap">
                            <a href="<% =General.PathPrefix() %>Report/report.aspx?det=Web50citrixguestsinappliance&amp;@applianceid=<%= HttpUtility.HtmlEncode(CitrixApplicances[i].ApplianceId) %>&amp;title=Citrix%20guests%20in%20appliance:%20<%=HttpUtility.UrlEncode(CitrixApplicances[i].Name) %>">
                                <%=HttpUtility.HtmlEncode(CitrixApplicances[i].Name) %>
                            </a>
                        </td> 
                        <td class="lef" style="white-space: nowrap"><%= HttpUtility.HtmlEncode(CitrixApplicances[i].Description) %></td>
                        <td class="lef" style="white-space: nowrap" align="right"><%= HttpUtility.HtmlEncode(CitrixApplicances[i].Guests) %></td>
                        <td class="lef" style="white-space: nowrap">&nbsp;</td>
                    </tr>
                <% } %>
            </table></td>
        </tr>
    </table>
    <br />
<%} %>

<div id="citrixSummaryTemp">
    <% if (Type == 71 && DsPool != null){ %>
        <table width="100%" border="0" cellpadding="3" cellspacing="1" style="border-collapse: collapse">
            <%=AssetPageActions.MakeSummaryHeaderRow("Citrix", false)%>
            <% if (!string.IsNullOrEmpty(DsPool.Description)) { %> 
            <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Description", Data = DsPool.Description,  Icon = "activedirectory.png"}) %>
            <% } %>
            <% if(DsPool.CpuCount.ToString() != "0") {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Cpu count", Data = DsPool.CpuCount.ToString(),  Icon = "processor.png"}) %>
            <% } %>
            <% if(DsPool.SocketCount.ToString() != "0") {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Socket count", Data = DsPool.SocketCount.ToString(),  Icon = "processor.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.CpuVendor)) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "CPU vendor", Data = DsPool.CpuVendor,  Icon = "vendor.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.LivePatching.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Live patching", Data = DsPool.LivePatching ? "yes" :"no" ,  Icon = "patch.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.PolicyNoVendorDevice.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Policy no vendor device", Data = DsPool.PolicyNoVendorDevice ? "yes" :"no" ,  Icon = "document-text.png"}) %>
            <% } %>
            <% if(DsPool.RedoLog.ToString() != "") {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Redo log", Data = DsPool.RedoLog ? "yes" :"no",  Icon = "layout.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.Tags)) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Tags", Data = DsPool.Tags,  Icon = "bookmark.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.VSwitchController)) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "VSwitch controller", Data = DsPool.VSwitchController,  Icon = "switch16.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.HighAvailability.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "High availability", Data = DsPool.HighAvailability ? "yes" :"no",  Icon = "databases-relation.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.HighAvailabilityAllowOvercommit.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "High availability allow overcommit", Data = DsPool.HighAvailabilityAllowOvercommit ? "yes" :"no",  Icon = "database-insert.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.HighAvailabilityOvercommitted.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "High availability overcommitted", Data = DsPool.HighAvailabilityOvercommitted ? "yes" :"no",  Icon = "database-insert.png"}) %>
            <% } %>
            <% if(DsPool.HighAvailabilityHostFailuresToTolerate.ToString() != "0") {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "High availability host failures to tolerate", Data = DsPool.HighAvailabilityHostFailuresToTolerate.ToString(),  Icon = "database--exclamation.png"}) %>
            <% } %>
            <% if(DsPool.HighAvailabilityPlanExistsFor.ToString() != "0") {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "High availability plan exists for", Data = DsPool.HighAvailabilityPlanExistsFor.ToString(),  Icon = "databases-relation.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.HighAvailabilityClusterStack)) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "High availability cluster stack", Data = DsPool.HighAvailabilityClusterStack,  Icon = "databases-relation"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.WorkloadBalancing.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Workload balancing", Data = DsPool.WorkloadBalancing ? "yes" :"no",  Icon = "balance.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.WorkloadBalancingUrl)) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Workload balancing url", Data = DsPool.WorkloadBalancingUrl,  Icon = "balance.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.WorkloadBalancingUsername)) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Workload balancing username", Data = DsPool.WorkloadBalancingUsername,  Icon = "balance.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(DsPool.WorkloadBalancingVerifyCert.ToString())) {  %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Workload balancing verify cert", Data = DsPool.WorkloadBalancingVerifyCert ? "yes" :"no",  Icon = "balance.png"}) %>
            <% } %>
            <%if (DsCitrixDefaultStorage != null && DsCitrixDefaultStorage.Name != null) {%>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Citrix Default Storage", Data = DsCitrixDefaultStorage.Name, Icon = "CitrixStorage16.png" })%>
            <%} %>
            <%if (DsCitrixCrashDumpStorage != null && DsCitrixCrashDumpStorage.Name != null) {%>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Citrix Crash Dump Storage", Data = DsCitrixCrashDumpStorage.Name, Icon = "CitrixStorage16.png" })%>
            <%} %>
            <%if (DsCitrixSuspendImageStorage != null && DsCitrixSuspendImageStorage.Name != null) {%>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Citrix Suspend Image Storage", Data = DsCitrixSuspendImageStorage.Name, Icon = "CitrixStorage16.png" })%>
            <%} %>
        </table>
    <% } %>
</div>
