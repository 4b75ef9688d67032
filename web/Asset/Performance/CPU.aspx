<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" EnableViewState="false" Inherits="Asset_Performance_CPU" CodeBehind="CPU.aspx.cs" %>

<asp:Content ContentPlaceHolderID="assethead" runat="server">
    <script type="text/javascript" src="<%=LS.General.PathPrefix()%>js/performanceChart.js?<%=Server.HtmlEncode(LS.General.GetWebversion(false))%>"></script>
    <link rel="stylesheet" href="<%=LS.General.PathPrefix()%>css/performanceChart.css?<%=Server.HtmlEncode(LS.General.GetWebversion(false))%>"/>
    <script type="text/javascript">
        window.assetId = <%= HttpUtility.HtmlEncode(AssetId) %>
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="assetdetail" runat="server">

    <table width="100%" class="lijntje">
    <tr><td>
    <table width="100%" border="0" cellpadding="0" cellspacing="0" >
  <tr>
    <td><table border="0" cellpadding="1" cellspacing="0">
      <tr>
        <% foreach(LS.Models.Assets.AssetMenuItem menuItem in MenuItems) { %>     
                <td class="left" valign="middle">
					<img src="<%=LS.General.PathPrefix()%>images/<%=menuItem.Image%>" width="16" height="16" hspace="2" align="absbottom"/> 
					<a href="<%=menuItem.Link%>" class="<%=menuItem.Classname%>"><%=Server.HtmlEncode(menuItem.Title)%></a>&nbsp;
                </td>
            <% } %>
      </tr>
    </table></td>
  </tr>
</table>
</td></tr>
</table>
    
<% Server.Execute(LS.General.PathPrefix()+ "Asset/Performance/LastScan.aspx?assetId=" + Request["AssetID"] + "&metric=" + (int) LS.Enums.PerformanceMetricType.PerformanceProcessorLoad);%>
    
<table width="100%" border="0" cellpadding="1" cellspacing="0" id="softtbl">
    <tr>
    <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;"><strong><span class="stippel"><img src="<%=LS.General.PathPrefix()%>images/processor.png" hspace="1" align="absbottom" /></span>CPU </strong></td>
  </tr>
</table>

    <% if (!License.HasAccessToFeatures()) { %>
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    <% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?" + "assetpage=1&feature=" + (AssetType == (int)LS.ScanWindowsComputer.OperatingSystemType.HardwareInventory ? (int)LS.Enums.Feature.CpuSensorData : (int) LS.Enums.Feature.Performance)); %>
                </td>
            </tr>
        </table>
        <% return; } %>

    <% var metricDataCount = MetricData.Values.SelectMany(x => x.Scans).SelectMany(x => x.Scans).ToList();
       if(!metricDataCount.Any()) { %>
            <div class="infoBlock" style="margin-left: 5px">
                <table><tr><td><img src="<%=LS.General.PathPrefix()%>images/lightbulb_new.png" alt="info"/></td><td>There is currently no performance data available. To scan this asset's performance you can add it to a performance target <a href="<%=LS.General.PathPrefix()%>Scanning/PerformanceScanning">here</a>.</td></tr></table>
            </div>
    <% } else { %>
    <% foreach (var metricType in MetricsToRender){ 
           Server.Execute("PerformanceChart.aspx?assetId="+ Server.UrlEncode(Request["assetId"]) + "&performanceMetricType=" + (int)metricType); 
    } }%>
</asp:Content>
