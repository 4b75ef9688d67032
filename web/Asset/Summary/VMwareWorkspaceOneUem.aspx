<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VMwareWorkspaceOneUem.aspx.cs" Inherits="Asset_Summary_VMwareWorkspaceOneUem" EnableViewState="false" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>
<%@ Import Namespace="LS.Models.Assets" %>
<%@ Import Namespace="LS.WS" %>
<% if (VMwareWorkspaceOneUEMDevice != null)
   {
       string osImage = General.GetMobileOsImage((int)Type); %><%= AssetPageActions.MakeSummaryHeaderRow("VMware Workspace One UEM", false, 2, "", "", "", "") %>
    <% if (!string.IsNullOrEmpty(VMwareWorkspaceOneUEMDevice.OsName)) { %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>OS:</strong></td>
            <td align="left" class="stippel">
                <img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%= General.PathPrefix() %>images/<%: osImage %>"/>
                <% if (Type == AssetType.Android) { %>
                    <a href="<%= General.PathPrefix() %>Report/report.aspx?det=Web50FindAndroidOsName&amp;@osname=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>&amp;title=Os%20name%20report%20for%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>"><%: VMwareWorkspaceOneUEMDevice.OsName %></a>
                <% } else if (Type == AssetType.IPad || Type == AssetType.IPhone || Type == AssetType.IPod) { %>
                    <a href="<%= General.PathPrefix() %>Report/report.aspx?det=Web50FindIosName&amp;@osname=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>&amp;title=Os%20name%20report%20for%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>"><%: VMwareWorkspaceOneUEMDevice.OsName %></a>
                <% } else { %><%: VMwareWorkspaceOneUEMDevice.OsName %>
                <% } %>	
            </td>
        </tr>
    <% } %><% if (!string.IsNullOrEmpty(VMwareWorkspaceOneUEMDevice.OsVersion)) { %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>OS version:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" src="<%= General.PathPrefix() %>images/<%: osImage %>"/>
                <% if (Type == AssetType.Android) { %>
                    <a href="<%= General.PathPrefix() %>Report/report.aspx?det=Web50FindAndroidOsVersion&amp;@osname=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>&amp;@osversion=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>&amp;title=Os%20name%20report%20for%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>%20with%20version%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>"><%: VMwareWorkspaceOneUEMDevice.OsVersion %></a>
                <% } else if (Type == AssetType.IPad || Type == AssetType.IPhone || Type == AssetType.IPod) { %>
                    <a href="<%= General.PathPrefix() %>Report/report.aspx?det=Web50FindIosVersion&amp;@osversion=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>&amp;title=Os%20name%20report%20for%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsName) %>%20with%20version%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>"><%: VMwareWorkspaceOneUEMDevice.OsVersion %></a>
                <% } else if (Type == AssetType.WindowsPhone) { %>
                    <a href="<%= General.PathPrefix() %>Report/report.aspx?det=Web50FindWindowsPhoneOSVersion&amp;@osversion=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>&amp;title=Windows%20Phone%20with%20version%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>"><%: VMwareWorkspaceOneUEMDevice.OsVersion %></a>
                <% } else if (Type == AssetType.CellPhone) { %>
                    <a href="<%= General.PathPrefix() %>Report/report.aspx?det=Web50FindCellPhoneOSVersion&amp;@osversion=<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>&amp;title=Cell%20phone%20with%20version%20<%= HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.OsVersion) %>"><%: VMwareWorkspaceOneUEMDevice.OsVersion %></a>
                <% } else { %><%: VMwareWorkspaceOneUEMDevice.OsVersion %>
                <% } %>	
            </td>
        </tr>
        <% } %><% if (!string.IsNullOrEmpty(VMwareWorkspaceOneUEMDevice.CodeName)) { %><%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "OS codename", Data = VMwareWorkspaceOneUEMDevice.CodeName, Icon = "package.png" }) %>
        <% } %><%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "IMEI", Data = VMwareWorkspaceOneUEMDevice.Imei, Icon = "barcode.png" }) %>
        <%
       string enrolledOn;
       try
       {
           enrolledOn = VMwareWorkspaceOneUEMDevice.LastEnrolledOn.ToString(LS.User.Current().DateTimeFormat);
       }
       catch
       {
           enrolledOn = VMwareWorkspaceOneUEMDevice.LastEnrolledOn.ToString();
       }
       %><%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Enrollment date", Data = enrolledOn, Icon = "enrolled.png" }) %>
<% } %>
