<%@ Page AutoEventWireup="True" EnableViewState="false" CodeBehind="Intune.aspx.cs" Inherits="Asset_Summary_Intune"  %><%
    if (IntuneDevice != null)
    {
        string imageIcon = Type == AssetType.AndroidsAndTablets ? "android16.png" : Type == AssetType.AppleMacs || Type == AssetType.Ipads || Type == AssetType.Iphones ? "applemac16.png" : Type == AssetType.WindowsCellphones ? "windows16.png" : "cellphone16.png";

        %><%= LS.WS.AssetPageActions.MakeSummaryHeaderRow("Intune", false, 2)%>
    <%if (!String.IsNullOrEmpty(IntuneDevice.OsName))
     {
    %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>OS:</strong></td>
            <td align="left" class="stippel">
                <img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/<%= HttpUtility.HtmlEncode(imageIcon)%>"/>
                <%if (Type == AssetType.AndroidsAndTablets){%>
                    <a href="<%=General.PathPrefix()%>Report/report.aspx?det=Web50FindAndroidOsName&amp;@osname=<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>&amp;title=Os%20name%20report%20for%20<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>"><%= HttpUtility.HtmlEncode(IntuneDevice.OsName)%></a>
                <%}else if(Type == AssetType.Iphones || Type == AssetType.Ipads || Type == AssetType.AppleMacs){%>
                    <a href="<%=General.PathPrefix()%>Report/report.aspx?det=Web50FindIosName&amp;@osname=<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>&amp;title=Os%20name%20report%20for%20<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>"><%= HttpUtility.HtmlEncode(IntuneDevice.OsName)%></a>
                <%}else{%><%= HttpUtility.HtmlEncode(IntuneDevice.OsName)%>
                <%} %>	
            </td>
        </tr>
    <%}
    if (!String.IsNullOrEmpty(IntuneDevice.OsVersion))
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>OS version:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" src="<%=LS.General.PathPrefix()%>images/<%= HttpUtility.HtmlEncode(imageIcon)%>"/>
                <%if (Type == AssetType.AndroidsAndTablets){%>
                    <a href="<%=General.PathPrefix()%>Report/report.aspx?det=Web50FindAndroidOsVersion&amp;@osname=<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>&amp;@osversion=<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>&amp;title=Os%20name%20report%20for%20<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>%20with%20version%20<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>"><%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%></a>
                <%}else if(Type == AssetType.Iphones || Type == AssetType.Ipads || Type == AssetType.AppleMacs){%>
                    <a href="<%=General.PathPrefix()%>Report/report.aspx?det=Web50FindIosVersion&amp;@osversion=<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>&amp;title=Os%20name%20report%20for%20<%=HttpUtility.UrlEncode(IntuneDevice.OsName) %>%20with%20version%20<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>"><%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%></a>
                <%}else if (Type == AssetType.WindowsCellphones){%>
                    <a href="<%=General.PathPrefix()%>Report/report.aspx?det=Web50FindWindowsPhoneOSVersion&amp;@osversion=<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>&amp;title=Windows%20Phone%20with%20version%20<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>"><%= HttpUtility.HtmlEncode(IntuneDevice.OsVersion)%></a>
                <%}else if (Type == AssetType.Cellphones){%>
                    <a href="<%=General.PathPrefix()%>Report/report.aspx?det=Web50FindCellPhoneOSVersion&amp;@osversion=<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>&amp;title=Cell%20phone%20with%20version%20<%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>"><%= HttpUtility.HtmlEncode(IntuneDevice.OsVersion)%></a>
                <%}else{%><%= HttpUtility.UrlEncode(IntuneDevice.OsVersion)%>
                <%} %>	
            </td>
        </tr>
    <%}
    if (!String.IsNullOrEmpty(IntuneDevice.CodeName))
     {
        %><%= LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "OS codename", Data = IntuneDevice.CodeName, Icon = "package.png" })%>
    <%}
     if (!String.IsNullOrEmpty(IntuneDevice.Imei))
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>IMEI:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/barcode.png"/><%= HttpUtility.HtmlEncode(IntuneDevice.Imei)%></td>
        </tr>
    <%}
    if (!String.IsNullOrEmpty(IntuneDevice.Meid))
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>MEID:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/barcode.png"/><%= HttpUtility.HtmlEncode(IntuneDevice.Meid)%></td>
        </tr>
    <%}
    if ((IntuneDevice.FreeStorageSpaceInBytes != null && IntuneDevice.FreeStorageSpaceInBytes != 0))
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>Free storage space:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/diskpartition.png"/><%= HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(IntuneDevice.FreeStorageSpaceInBytes.ToString(),true))%></td>
        </tr>
    <%}
    if (IntuneDevice.TotalStorageSpaceInBytes != null && IntuneDevice.TotalStorageSpaceInBytes != 0)
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>Total storage space:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/diskpartition.png"/><%= HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(IntuneDevice.TotalStorageSpaceInBytes.ToString(),true))%></td>
        </tr>
    <%}
     if (!String.IsNullOrEmpty(IntuneDevice.SubscriberCarrier))
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>Subscriber carrier:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/provider.png"/><%= HttpUtility.HtmlEncode(IntuneDevice.SubscriberCarrier)%></td>
        </tr>
    <%}
    if (!String.IsNullOrEmpty(IntuneDevice.AndroidSecurityPatchLevel))
     {
        %>
        <tr>
            <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>Security patch level:</strong></td>
            <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/security.png"/><%= HttpUtility.HtmlEncode(IntuneDevice.AndroidSecurityPatchLevel)%></td>
        </tr>
    <%} %>
				 <tr>
          <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>Enrollment date:</strong></td>
          <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/enrolled.png"/><%
              try
              {%><%= IntuneDevice.EnrolledDateTime.Value.ToString(LS.User.Current().DateTimeFormat)%><%}
              catch{%><%= HttpUtility.HtmlEncode(IntuneDevice.EnrolledDateTime)%><%} %></td>
     </tr>
				  <tr>
          <td width="90" align="right" valign="top" style="white-space: nowrap"><strong>Last sync:</strong></td>
          <td align="left" class="stippel"><img align="absbottom" alt="" height="16" width="16" style="margin-right: 3px;" src="<%=LS.General.PathPrefix()%>images/swap.png"/><%
              try
              {%><%= IntuneDevice.LastSyncDateTime.Value.ToString(LS.User.Current().DateTimeFormat)%><%}
              catch{%><%= HttpUtility.HtmlEncode(IntuneDevice.LastSyncDateTime)%><%} %></td>
     </tr>
<%}  %>
